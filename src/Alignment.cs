// Where a HUD element of LevelManager is anchored on the screen.
public enum Alignment {
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight
}
