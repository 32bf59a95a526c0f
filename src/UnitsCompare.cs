/*
 * Serializable record of two players, each stored as a pair of integers with a tag string, filled
 * once by the constructor.
 */
using UnityEngine;

[System.Serializable]
public class UnitsCompare
{
	
	public int player1I;
	public int player1J;
	public string player1Tag;
	public int player2I;
	public int player2J;
	public string player2Tag;
	
	public UnitsCompare (int p1I, int p1J, string p1T, int p2I, int p2J, string p2T)
	{
		player1I = p1I;
		player1J = p1J;
		player1Tag = p1T;
		player2I = p2I;
		player2J = p2J;
		player2Tag = p2T;	
	}
}
