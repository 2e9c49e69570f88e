/// <summary>
/// One parameter of a method declaration, as read from its text.
/// </summary>
internal class z_a1272
{
	internal bool z_a1273; // ref parameter
	internal bool z_a1274; // out parameter
	internal string z_a1275 = ""; // default value
	internal string z_a1276 = ""; // name
	internal string z_a1277 = ""; // type name
	internal bool z_a1278; // primitive type
	internal string z_a1279 = ""; // array suffix
	internal string z_a1280 = ""; // generic suffix
}
