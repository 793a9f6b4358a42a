/// <summary>
/// A cell of the board: x is the column from the left, y the row from the bottom.
/// </summary>
public class Position {
	public int x;
	public int y;
	
	/// <summary>
	/// One step per DIRECTION, in its order. Row 0 is the bottom row, so Up adds one to y.
	/// </summary>
	public static readonly Position[] directions = new Position[] {
		new Position( 0, 1 ), new Position( 1, 1 ), new Position( 1, 0 ), new Position( 1, -1 ),
		new Position( 0, -1 ), new Position( -1, -1 ), new Position( -1, 0 ), new Position( -1, 1 )
	};
	
	public Position( int x, int y ) {
		this.x = x;
		this.y = y;
	}
	
	public void Add( Position other ) {
		x += other.x;
		y += other.y;
	}
	
	public static Position operator +( Position a, Position b ) {
		return new Position( a.x + b.x, a.y + b.y );
	}
	
	public static bool operator ==( Position a, Position b ) {
		if ( ReferenceEquals( a, null ) || ReferenceEquals( b, null ) ) {
			return ReferenceEquals( a, b );
		}
		return a.x == b.x && a.y == b.y;
	}
	
	public static bool operator !=( Position a, Position b ) {
		return !( a == b );
	}
	
	public override bool Equals( object other ) {
		return other is Position && this == (Position)other;
	}
	
	public override int GetHashCode() {
		return x * 31 + y;
	}
	
	public bool WithinGameBounds() {
		return x >= 0 && x < Constants.GRID_COLUMNS && y >= 0 && y < Constants.GRID_ROWS;
	}
	
	public override string ToString() {
		return "(" + x + ", " + y + ")";
	}
}
