/*
 * Reads a JSON package index and builds a Package for every entry in its "packages" array. Each
 * package gets only those tool distributions that list a system whose "host" matches the given
 * host environment, compared without regard to case. The whole file is parsed in the constructor,
 * so Packages is complete once construction returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ArduinoIntegration
{
   public class PackageFile
   {
      public List<Package> Packages { get; } = new List<Package>();

      public PackageFile(string strPath, HostEnvironment Host)
      {
         PackagePath = strPath;
         FileName = Path.GetFileNameWithoutExtension(strPath);

         string strHostKey = HostEnvironmentExtensions.ToString(Host);

         using (StreamReader sr = File.OpenText(strPath))
         using (JsonReader reader = new JsonTextReader(sr))
         {
            // Comments in the JSON are skipped, and no line positions are kept on the loaded
            // tokens.
            JsonLoadSettings settings = new JsonLoadSettings
            {
               CommentHandling = CommentHandling.Ignore,
               LineInfoHandling = LineInfoHandling.Ignore
            };

            dynamic data = JObject.Load(reader, settings);
            foreach (dynamic package in data["packages"])
            {
               string strName = (string)package.name.Value;
               string strMaintainer = (string)package.maintainer.Value;
               Package p = new Package(strName, strMaintainer);
               // The package is listed even when none of its tools match the host.
               Packages.Add(p);

               dynamic tools = package["tools"];
               // A package without a "tools" key gets null from the indexer and keeps an empty
               // tool list.
               if (tools != null)
               {
                  foreach (dynamic tool in tools)
                  {
                     string strVersion = (string)tool.version;
                     string strToolName = (string)tool.name;

                     // One matching host entry is enough, so a tool that lists the same host twice
                     // is still added once.
                     bool isHostSystem = false;
                     foreach (dynamic system in tool.systems)
                     {
                        if (String.Equals((string)system.host, strHostKey, StringComparison.OrdinalIgnoreCase))
                        {
                           isHostSystem = true;
                           break;
                        }
                     }

                     if (isHostSystem)
                     {
                        p.Tools.Add(new ToolDistribution(p, strToolName, strVersion));
                     }
                  }
               }
            }
         }
      }

      public string FileName { get; }
      public string PackagePath { get; }
   }
}
