/// <summary>
/// Menu directions; ButtonNavigation and InputHandler index by their values, so the order stays.
/// </summary>
public enum Direction {
	LEFT,
	UP,
	RIGHT,
	DOWN
}
