// Stand-in for the GeneXus .NET web runtime, which no registry serves: it holds only what resulevalext uses.
using System.Collections.Generic;
namespace GeneXus.Application
{
}
namespace GeneXus.Cache
{
}
namespace GeneXus.Data
{
}
namespace GeneXus.Reorg
{
}
namespace GeneXus.Utils
{
}
namespace GeneXus.Http.Client
{
}
namespace GeneXus.Configuration
{
}
namespace GeneXus.Metadata
{
}
namespace GeneXus.Search
{
}
namespace GeneXus.Storage
{
}
namespace GeneXus.SOAPProtocols
{
}
namespace GeneXus.Http
{
   public class GXDataArea
   {
      /// <summary>
      /// The text kept under each event name: every part passed to setEventMetadata, in call order.
      /// </summary>
      public readonly Dictionary<string, string> EventMetadata = new Dictionary<string, string>( ) ;

      public virtual void InitializeDynEvents( )
      {
      }

      protected void setEventMetadata( string eventName ,
                                       string metadata )
      {
         string kept ;
         EventMetadata.TryGetValue(eventName, out kept);
         EventMetadata[eventName] = kept + metadata;
      }

   }

}
