/*
 * Serializable data holders: Coordinates tags one grid cell, NewMove tags a move between two grid
 * cells, and ForMove pairs world start and stop points with a GameObject.
 */
using UnityEngine;

[System.Serializable]
public class Coordinates{
	public int areaI;
	public int areaJ;
	public string tag;
	public Coordinates (int aI, int aJ, string t){
		areaI = aI;
		areaJ = aJ;
		tag = t;
	}
}

[System.Serializable]
public class NewMove{
	public int startI;
	public int startJ;
	public int stopI;
	public int stopJ;
	public string tag;
	public NewMove (int staI, int staJ, int stoI, int stoJ, string t){
		startI = staI;
		startJ = staJ;
		stopI = stoI;
		stopJ = stoJ;
		tag = t;
	}
}

[System.Serializable]
public class ForMove{
	public Vector3 start;
	public Vector3 stop;
	/// <summary>
	/// The @ prefix lets the keyword object serve as a field name.
	/// </summary>
	public GameObject @object;
	public ForMove(Vector3 st, Vector3 sp, GameObject ob){
		start = st;
		stop = sp;
		@object = ob;
	}
}
