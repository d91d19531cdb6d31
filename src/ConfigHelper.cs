using System;
using System.Collections.Generic;
using UnityEngine;

public static class ConfigHelper
{
    /// The publisher's own ad unit ids belong in the production values.
    private static readonly Config Production = new Config
    {
        Ad = new Config.AdSection
        {
            TestDeviceIds = new List<string>(),
            AdManagerEnabled = true,
            IosAdUnitId = "",
            AndroidAdUnitId = ""
        }
    };

    /// Google's sample ad units, which serve test ads only.
    private static readonly Config Development = new Config
    {
        Ad = new Config.AdSection
        {
            TestDeviceIds = new List<string>(),
            AdManagerEnabled = true,
            IosAdUnitId = "ca-app-pub-3940256099942544/4411468910",
            AndroidAdUnitId = "ca-app-pub-3940256099942544/1033173712"
        }
    };

    public static bool isProduction()
    {
        return !Debug.isDebugBuild;
    }

    public static bool isAmazon()
    {
#if AMAZON
        return true;
#else
        return false;
#endif
    }

    public static T getConfig<T>(bool isProduction, Func<Config, T> getter)
    {
        return getter(isProduction ? Production : Development);
    }
}
