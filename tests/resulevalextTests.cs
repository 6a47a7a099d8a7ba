/*
 * Checks the client events the page declares by reading them back as JSON. Declared creates the
 * page, has it run InitializeDynEvents, and parses the text kept under each event name into a list
 * of descriptor objects. Both tests work from that map. The first test checks the set of event
 * names, each event's handlers in order, and the shape of every descriptor. The second checks
 * parameter rules that hold across descriptors and between events.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeneXus.Programs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
namespace GeneXus.Programs.Tests
{
   public class resulevalextTests
   {
      static Dictionary<string, List<JObject>> Declared( )
      {
         resulevalext page = new resulevalext( ) ;
         page.InitializeDynEvents( ) ;
         Dictionary<string, List<JObject>> declared = new Dictionary<string, List<JObject>>( ) ;
         foreach ( KeyValuePair<string, string> evt in page.EventMetadata )
         {
            JsonTextReader reader = new JsonTextReader(new StringReader(evt.Value)) ;
            // One name can hold several objects written back to back, because setEventMetadata
            // appends each part it is given; this flag lets the loop read each object in turn.
            reader.SupportMultipleContent = true;
            declared[evt.Key] = new List<JObject>( ) ;
            while ( reader.Read( ) )
            {
               declared[evt.Key].Add(JObject.Load(reader));
            }
         }
         return declared;
      }

      static string[] Parms( JObject descriptor ,
                             string list )
      {
         // Each parameter becomes compact single-line JSON, so two lists compare by exact text,
         // property order included.
         return descriptor[list].Select(p => p.ToString(Formatting.None)).ToArray( );
      }

      [Fact]
      public void EveryEventReadsAsCompleteDescriptorsWithItsHandler( )
      {
         // Handlers are listed in declaration order; VALIDV_EVULTFECMODEVALUADO and NULL each hold
         // two descriptors under one name.
         Dictionary<string, string[]> handlers = new Dictionary<string, string[]>
         {
            {"REFRESH", new[] {"Refresh"}},
            {"GRDESCALAS.LOAD", new[] {"E174T3"}},
            {"'MODIFICAR'", new[] {"E114T2"}},
            {"ENTER", new[] {"E124T2"}},
            {"'CANCELAR'", new[] {"E134T2"}},
            {"HELPESCALACONDUCTA.CLICK", new[] {"E184T2"}},
            {"VALIDV_EVFECINI", new[] {"Validv_Evfecini"}},
            {"VALIDV_EVFECFIN", new[] {"Validv_Evfecfin"}},
            {"VALIDV_EVINGINI", new[] {"Validv_Evingini"}},
            {"VALIDV_EVINGFIN", new[] {"Validv_Evingfin"}},
            {"VALIDV_EVAUTEDFECING", new[] {"Validv_Evautedfecing"}},
            {"VALIDV_EVAUTEHFECING", new[] {"Validv_Evautehfecing"}},
            {"VALIDV_EVFEC", new[] {"Validv_Evfec"}},
            {"VALIDV_EEGID1", new[] {"Validv_Eegid1"}},
            {"VALIDV_EVULTFECMODEVALUADO", new[] {"Validv_Evultfecmodevaluado", "Validv_Evultfecmodevaluado"}},
            {"NULL", new[] {"Validv_Gxv10", "Validv_Gxv12"}}
         };
         Dictionary<string, List<JObject>> declared = Declared( ) ;
         // Sorting both key sets ignores dictionary order but still fails on a missing or extra
         // event.
         Assert.Equal(handlers.Keys.OrderBy(n => n), declared.Keys.OrderBy(n => n));
         foreach ( KeyValuePair<string, List<JObject>> evt in declared )
         {
            Assert.Equal(handlers[evt.Key], evt.Value.Select(d => (string)d["handler"]));
            // Each descriptor must have exactly these three properties, in this order.
            Assert.All(evt.Value, d => Assert.Equal(new[] {"handler", "iparms", "oparms"}, d.Properties( ).Select(p => p.Name)));
         }
      }

      [Fact]
      public void EventsKeepTheRulesTheirCommentsState( )
      {
         Dictionary<string, List<JObject>> declared = Declared( ) ;
         foreach ( JObject descriptor in declared.Values.SelectMany(d => d) )
         {
            foreach ( string list in new[] {"iparms", "oparms"} )
            {
               // Entries with no fld read as null, which does not affect the Contains checks.
               string[] flds = descriptor[list].Select(p => (string)p["fld"]).ToArray( ) ;
               Assert.Contains("vEVPOSTULADO", flds);
               Assert.Contains("vEVFEEDBACK", flds);
            }
         }
         JObject refresh = declared["REFRESH"][0] ;
         JObject modificar = declared["'MODIFICAR'"][0] ;
         JObject cancelar = declared["'CANCELAR'"][0] ;
         // MODIFICAR's outputs must be REFRESH's outputs plus one vMODO entry, compared sorted so
         // that order is ignored.
         Assert.Equal(Parms(refresh, "oparms").Concat(new[] {"{\"av\":\"AV95modo\",\"fld\":\"vMODO\",\"pic\":\"\"}"}).OrderBy(p => p), Parms(modificar, "oparms").OrderBy(p => p));
         // Unlike the check above, CANCELAR must match MODIFICAR in the same order.
         Assert.Equal(Parms(modificar, "iparms"), Parms(cancelar, "iparms"));
         Assert.Equal(Parms(modificar, "oparms"), Parms(cancelar, "oparms"));
         // The grid load must receive the current row index as its GridCurrRow input.
         Assert.Contains(declared["GRDESCALAS.LOAD"][0]["iparms"], p => (string)p["av"] == "nGXsfl_122_idx" && (string)p["prop"] == "GridCurrRow");
      }

   }

}
