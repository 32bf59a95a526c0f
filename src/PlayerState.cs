/*
 * Plain serializable records for board areas, player home cells and fighters, each holding
 * constructor-set fields with no behaviour of its own.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Area{
	public int posX;
	public int posY;
	public string state;
	public string tag;
	public Area(int pX, int pY, string s, string t){
		posX = pX;
		posY = pY;
		state = s;
		tag = t;
	}
}

[System.Serializable]
public class PlayerHome{
	public bool isFull;
	public bool isAvailable;
	public int posX;
	public int posY;
	public PlayerHome (bool iF, bool iA, int x, int y){
		isFull = iF;
		isAvailable = iA;
		posX = x;
		posY = y;
	}
}

[System.Serializable]
class Fighter{
	public string state;
	public string tag;
	public Fighter(string s, string t){
		state = s;
		tag = t;
	}
}
