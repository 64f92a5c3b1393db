/*
 * Enums that select modes for image effects: light-shaft shadowmaps, edge detection,
 * anti-aliasing, bloom blending and HDR, depth-of-field quality, color correction, lens flares and
 * tweak level. Each member's numeric value is set explicitly.
 */
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// This enum is declared outside any namespace, so it is referenced without a prefix.
/// </summary>
public enum LightShaftsShadowmapMode {
	Dynamic = 0,
	Static = 1,
}

namespace UnitySampleAssets
{
	// EDGE DETECTION

	public enum EdgeDetectMode {
		TriangleDepthNormals = 0,
		RobertsCrossDepthNormals = 1,
		SobelDepth = 2,
		SobelDepthThin = 3
	}
}

namespace UnitySampleAssets.ImageEffects
{
	
	// ANTI-ALIASING
	
	public enum AAMode {
		FXAA2 = 0,
		FXAA3Console = 1,
		FXAA1PresetA = 2,
		FXAA1PresetB = 3,
		NFAA = 4,
		SSAA = 5,
		DLAA = 6,
	}

	// BLOOM
	
	public enum BloomScreenBlendMode {
		Screen = 0,
		Add = 1,
	}

	public enum HDRBloomMode {
		Auto = 0,
		On = 1,
		Off = 2,
	}

	public enum Dof34QualitySetting {
		/// <summary>
		/// The values start at 1, not 0, so a default-initialized field holds no named member.
		/// </summary>
		OnlyBackground = 1,
		BackgroundAndForeground = 2,
	}

	public enum ColorCorrectionMode {
		Simple = 0,
		Advanced = 1,
	}

	public enum LensflareStyle34 {
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
	
	public enum TweakMode34 {
		Basic = 0,
		Complex = 1,
	}
}
