/*
 * Enums that pick depth-of-field resolution, blurriness and bokeh target, and sun-shaft resolution
 * and blend mode for image effects.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace UnitySampleAssets.ImageEffects
{
    public enum DofResolution
    {
        High = 2,
        Medium = 3,
        Low = 4,
    }

    public enum DofBlurriness
    {
        Low = 1,
        High = 2,
        VeryHigh = 4,
    }

    /// <summary>
    /// Flags enum: BackgroundAndForeground (0x3) equals Background | Foreground, so it can be
    /// tested bitwise.
    /// </summary>
    [System.Flags]
    public enum BokehDestination
    {
        Background = 0x1,
        Foreground = 0x2,
        BackgroundAndForeground = 0x3,
    }

    public enum SunShaftsResolution
    {
        Low = 0,
        Normal = 1,
        High = 2,
    }

    public enum ShaftsScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
