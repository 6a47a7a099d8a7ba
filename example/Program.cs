// Does the host's part for the page: creates it, has it declare its client events, and prints
// every descriptor kept under each event name asked for (every declared event when none is).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeneXus.Programs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace GeneXus.Programs.Example
{
   public class Program
   {
      public static void Main( string[] args )
      {
         resulevalext page = new resulevalext( ) ;
         page.InitializeDynEvents( ) ;
         IEnumerable<string> names = args.Length > 0 ? args : page.EventMetadata.Keys.ToArray( ) ;
         foreach ( string name in names )
         {
            string metadata ;
            if ( ! page.EventMetadata.TryGetValue(name, out metadata) )
            {
               Console.WriteLine(name + " is not declared by the page");
               continue;
            }
            JsonTextReader reader = new JsonTextReader(new StringReader(metadata)) ;
            reader.SupportMultipleContent = true;
            while ( reader.Read( ) )
            {
               JObject descriptor = JObject.Load(reader) ;
               Console.WriteLine(name + " -> " + descriptor["handler"]);
               Console.WriteLine("   iparms: " + Parms(descriptor["iparms"]));
               Console.WriteLine("   oparms: " + Parms(descriptor["oparms"]));
            }
         }
      }

      static string Parms( JToken parms )
      {
         return string.Join(" ", parms.Select(p => (string)(p["fld"] ?? p["av"]) ?? p["ctrl"] + (p["prop"] == null ? "" : "." + p["prop"])));
      }

   }

}
