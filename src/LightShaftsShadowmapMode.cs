/// <summary>
/// Two shadow map modes; Dynamic is zero, so it is the default.
/// </summary>
public enum LightShaftsShadowmapMode {
	Dynamic = 0,
	Static = 1
}
