/// <summary>
/// The snake's headings, with the values SnakeMain gives its directions.
/// </summary>
public enum Direction {
    DIR_UP = 0,
    DIR_RIGHT = 1,
    DIR_DOWN = 2,
    DIR_LEFT = 3
}
