/// <summary>
/// The topping brush that follows the pointer: the same follower as Cake_UpperTextureTopping.
/// </summary>
public class CupCake_CupCakeMoveable : Cake_UpperTextureTopping
{
}
