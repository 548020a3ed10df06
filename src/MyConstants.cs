/// <summary>
/// Keys and addresses shared by the scenes.
/// </summary>
public static class MyConstants
{
	// Set once the cupcake level is finished.
	public const string PAN_CAKE = "PAN_CAKE";
	public const string RATE_URL = "https://play.google.com/store/apps/details?id=studio.example.pizzamaker";
}
