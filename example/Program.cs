// Does the video host's part: loads the plug-in, points it at a camera
// (IP PORT PATH USER PASSWORD), then makes one IIVOC_CamConfig call per line of input.
namespace ObbeFen.Example
{
    using System;
    using Lnl.Video.Api.Interop;

    /// <summary>
    /// Reads IP PORT PATH USER PASSWORD from the arguments, then answers each input line with the
    /// result of one plug-in call, or with the message of whatever that call threw.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Called before TalveLia is first used, so that assemblies kept in the plug-in's own
            // folder can be found when its code needs them.
            ZALRILOR.ZalrilorAssemblyResolver.Initialize();
            IIVOC_CamConfig camConfig = new TalveLia();
            // Input comes as IP PORT PATH USER PASSWORD but the call takes ip, user, password,
            // path, port, hence the shuffled indexes; a missing argument or a non-numeric port
            // throws here, outside the loop's try, and ends the program.
            camConfig.SetConnectionInfo(args[0], args[3], args[4], args[2], uint.Parse(args[1]));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // At most two parts: "event 1 3 <Zone/>" gives the call "event" and the rest
                // untouched; an empty line reaches Call as "" and gets the unknown-call answer.
                string[] word = line.Trim().Split(new[] { ' ' }, 2);
                try
                {
                    Console.WriteLine(Call(camConfig, word[0], word.Length > 1 ? word[1] : ""));
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        private static string Call(IIVOC_CamConfig camConfig, string call, string rest)
        {
            // At most three parts, so the last keeps its spaces and event's XML stays whole in
            // arg[2]; a missing part throws, and Main prints its message.
            string[] arg = rest.Split(new[] { ' ' }, 3);
            switch (call)
            {
                case "caps": return camConfig.GetCameraCapabilities();
                case "configcaps": return camConfig.GetCameraConfigCapabilities();
                case "channelparams": return camConfig.GetChannelParams();
                case "firmware": return camConfig.GetCameraFirmwareVersion();
                case "defaults": return camConfig.GetDefaultEventConfig(int.Parse(arg[0]));
                case "event": camConfig.AddCameraEvent(arg[2], int.Parse(arg[0]), int.Parse(arg[1])); return "ok";
                case "channel": camConfig.SetChannelConfig(rest); return "ok";
                case "send": camConfig.SendCameraConfig(int.Parse(arg[0]), int.Parse(arg[1]), int.Parse(arg[2])); return "ok";
                case "clear": camConfig.ClearCameraConfig(); return "ok";
                case "diag": camConfig.SetDiagnosticMode(int.Parse(arg[0])); return "ok";
                case "error": return camConfig.GetLastErrorInfo(int.Parse(arg[0]));
                case "supported": camConfig.IsConnObjectSupported(); return "ok";
                case "translator": return camConfig.GetIVAlarmTranslator().GetType().FullName;
                default: return "unknown call: " + call;
            }
        }
    }
}
