/// <summary>
/// Settings of the build.
/// </summary>
public class Config
{
	public string bundleID = "com.example.candies";
}
