using System.Collections.Generic;

/// The game's settings; ConfigHelper holds the production and the development values.
public class Config
{
    public AdSection Ad;

    public class AdSection
    {
        public List<string> TestDeviceIds;
        public bool? AdManagerEnabled;
        public string IosAdUnitId;
        public string AndroidAdUnitId;
    }
}
