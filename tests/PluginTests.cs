/*
 * Exercises TalveLia and its assembly resolver with no camera running: loading by name from
 * ObbeFen's folder, refusing XML that won't parse, and handing out an alarm translator.
 */
namespace ObbeFen.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Lnl.Video.Api.Interop;
    using Xunit;

    // Calls that need no camera.
    public class PluginTests
    {
        [Fact]
        public void ResolverLoadsAnAssemblyFromTheFolderOfObbeFen()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string copy = Path.Combine(dir, "ObbeFen.dll");
            File.Copy(typeof(TalveLia).Assembly.Location, copy);
            // Probe.dll is a copy of the interop assembly beside a copy of ObbeFen.dll; loading it
            // by name fails until the resolver is initialised from that copy, then succeeds.
            File.Copy(typeof(IVAlarmDataTranslator).Assembly.Location, Path.Combine(dir, "Probe.dll"));

            Assert.ThrowsAny<Exception>(() => Assembly.Load("Probe"));
            Assembly.LoadFile(copy).GetType("ZALRILOR.ZalrilorAssemblyResolver").GetMethod("Initialize").Invoke(null, null);
            Assert.NotNull(Assembly.Load("Probe"));
        }

        [Fact]
        public void XmlThatIsNotWellFormedIsRefused()
        {
            IIVOC_CamConfig plugin = new TalveLia();
            // SetConnectionInfo is never called, so the refusal comes from the plug-in parsing the
            // XML, not from a camera.
            Assert.Throws<COMException>(() => plugin.AddCameraEvent("<Zone>", 1, 1));
            Assert.Throws<COMException>(() => plugin.SetChannelConfig("<Channel><a></Channel>"));
        }

        [Fact]
        public void AlarmTranslatorIsHandedToTheHost()
        {
            Assert.IsAssignableFrom<IVAlarmDataTranslator>(new TalveLia().GetIVAlarmTranslator());
        }
    }
}
