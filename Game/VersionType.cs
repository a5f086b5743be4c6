/// <summary>
/// The build kind of a launch profile. Develop and debug profiles leave it at develop.
/// </summary>
public enum VersionType
{
	develop,
	release
}
