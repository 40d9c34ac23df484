// Replacement for the AppLimit.NetSparkle library, which no registry here serves. It holds only
// the members that SquirrelsUpdater calls: it reads a real appcast, compares its newest version
// with the calling program's and remembers whether the program has checked before. The update
// dialog is a plain stand-in that writes its prompt to standard output.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml;

namespace AppLimit.NetSparkle
{
    public class Sparkle
    {
        private const String SparkleNamespace = "http://www.andymatuschak.org/xml-namespaces/sparkle";

        private readonly String appcastUrl;
        private readonly String referenceAssembly;
        private readonly AssemblyName installed;

        /// <summary>
        /// referenceAssembly is the file name of a loaded assembly; its version is the installed one.
        /// </summary>
        public Sparkle(String appcastUrl, String referenceAssembly)
        {
            this.appcastUrl = appcastUrl;
            this.referenceAssembly = referenceAssembly;
            installed = AppDomain.CurrentDomain.GetAssemblies()
                .First(assembly => assembly.ManifestModule.Name == referenceAssembly).GetName();
        }

        public NetSparkleConfiguration GetApplicationConfig()
        {
            return new NetSparkleConfiguration(referenceAssembly);
        }

        /// <summary>
        /// Downloads the appcast and returns true only when its newest item is newer than the
        /// installed version. A feed that can't be read or parsed throws.
        /// </summary>
        public Boolean IsUpdateRequired(NetSparkleConfiguration config, out NetSparkleAppCastItem latest)
        {
            XmlDocument appcast = new XmlDocument();
            using (WebClient client = new WebClient())
            {
                appcast.LoadXml(client.DownloadString(appcastUrl));
            }

            latest = null;
            foreach (XmlElement item in appcast.SelectNodes("//item"))
            {
                XmlElement enclosure = (XmlElement)item.SelectSingleNode("enclosure");
                NetSparkleAppCastItem candidate = new NetSparkleAppCastItem
                {
                    Title = item.SelectSingleNode("title")?.InnerText,
                    DownloadLink = enclosure.GetAttribute("url"),
                    Version = new Version(enclosure.GetAttribute("version", SparkleNamespace))
                };
                if (latest == null || candidate.Version > latest.Version)
                {
                    latest = candidate;
                }
            }

            config.SetDidRunOnce();
            return latest != null && latest.Version > installed.Version;
        }

        /// <summary>
        /// Stand-in for the library's update dialog.
        /// </summary>
        public void ShowUpdateNeededUI(NetSparkleAppCastItem latest)
        {
            Console.WriteLine("[NetSparkle] " + latest.Title + ": " + installed.Name + " " + latest.Version
                + " is available, " + installed.Version + " is installed. Download: " + latest.DownloadLink);
        }
    }

    public class NetSparkleAppCastItem
    {
        public String Title;
        public String DownloadLink;
        public Version Version;
    }

    /// <summary>
    /// DidRunOnce is kept across runs as a file per reference assembly under the user's local
    /// application data.
    /// </summary>
    public class NetSparkleConfiguration
    {
        private readonly String runOnceFile;

        public Boolean DidRunOnce { get; private set; }

        internal NetSparkleConfiguration(String referenceAssembly)
        {
            runOnceFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "NetSparkle", referenceAssembly + ".ranonce");
            DidRunOnce = File.Exists(runOnceFile);
        }

        internal void SetDidRunOnce()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(runOnceFile));
            File.WriteAllText(runOnceFile, String.Empty);
            DidRunOnce = true;
        }
    }
}
