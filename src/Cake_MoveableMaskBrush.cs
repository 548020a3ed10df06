/// <summary>
/// The cream brush that follows the pointer: the same follower as Cake_UpperTextureTopping.
/// </summary>
public class Cake_MoveableMaskBrush : Cake_UpperTextureTopping {
}
