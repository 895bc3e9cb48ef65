// Stand-in for the CNCMaps map renderer: it checks the mix folder and the map's [Map] section,
// then draws a plain image of the map's size instead of rendering its tiles and objects.
using CNCMaps.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CNCMaps.Shared
{
    public enum SizeMode { EntireMap }

    public enum EngineType { AutoDetect }

    public class RenderSettings
    {
        public string InputFile { get; set; }
        public string OutputFile { get; set; }
        public int PNGQuality { get; set; }
        public bool SavePNG { get; set; }
        public SizeMode SizeMode { get; set; }
        public EngineType Engine { get; set; }
        public string MixFilesDirectory { get; set; }
    }
}

namespace CNCMaps.Engine
{
    public enum EngineResult { OK, UNKNOWN_EXCEPTION, TEA_INI_FAIL, RULES_INI_FAIL }

    public class RenderResult
    {
        public EngineResult EngineResult { get; set; }
    }

    public class RenderEngine
    {
        private RenderSettings _settings;

        public void ConfigureFromSettings(RenderSettings settings)
        {
            _settings = settings;
        }

        public RenderResult Execute()
        {
            return new RenderResult { EngineResult = Render() };
        }

        private EngineResult Render()
        {
            if (!Directory.Exists(_settings.MixFilesDirectory))
            {
                return EngineResult.RULES_INI_FAIL;
            }
            try
            {
                var map = new Dictionary<string, string>();
                var section = "";
                foreach (var line in File.ReadAllLines(_settings.InputFile))
                {
                    var text = line.Trim();
                    if (text.StartsWith("["))
                    {
                        section = text;
                    }
                    else if (section == "[Map]" && text.Contains("="))
                    {
                        var pair = text.Split(new[] { '=' }, 2);
                        map[pair[0].Trim()] = pair[1].Trim();
                    }
                }
                if (!map.ContainsKey("Theater"))
                {
                    return EngineResult.TEA_INI_FAIL;
                }
                var size = map["Size"].Split(',');
                using (var bitmap = new Bitmap(int.Parse(size[2]) * 60, int.Parse(size[3]) * 30))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Black);
                    if (_settings.SavePNG)
                    {
                        bitmap.Save(_settings.OutputFile + ".png", ImageFormat.Png);
                    }
                }
                return EngineResult.OK;
            }
            catch (Exception)
            {
                return EngineResult.UNKNOWN_EXCEPTION;
            }
        }
    }
}
