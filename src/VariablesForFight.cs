/*
 * Serializable record of one fight's grid cells, attack point, loser name, tag and flags, all set
 * in one constructor call.
 */
using UnityEngine;
using System;

[System.Serializable]
public class VariablesForFight{
	public int startI;
	public int startJ;
	public int endI;
	public int endJ;
	public float attackX;
	public float attackY;
	public string looser;
	public string tag;
	public bool endFight;
	public bool isMine;
	public VariablesForFight(int sI, int sJ, int eI, int eJ, int aX, int aY, string l, string t, bool eF, bool iM){
		startI = sI;
		startJ = sJ;
		endI = eI;
		endJ = eJ;
		// The int attack arguments widen to the float fields.
		attackX = aX;
		attackY = aY;
		looser = l;
		tag = t;
		endFight = eF;
		isMine = iM;
	}
}
