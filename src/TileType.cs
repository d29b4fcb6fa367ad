/// <summary>
/// Tile kinds as the ints Tile.tileType holds, in the order of PuzzleParams.TileType.
/// </summary>
public class TileType
{
	public const int Normal = 0;
	public const int Bomb_A = 1;
	public const int Bomb_B = 2;
}
