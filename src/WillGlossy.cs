/*
 * Serializable holder for highlight, attack, position and target-cell state.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WillGlossy{
	public bool glossy;
	public bool canAttack;
	public int posX;
	public int posY;
	public int endI;
	public int endJ;
	public bool clear;
	public string player2InFight;
	/// <summary>
	/// Being a virtual method rather than a constructor, it leaves every field at its default until
	/// called.
	/// </summary>
	public virtual void WillGLossy(bool gl, bool cA, int pX, int pY, int aI, int aJ, bool c, string a){
		glossy = gl;
		canAttack = cA;
		posX = pX;
		posY = pY;
		endI = aI;
		endJ = aJ;
		clear = c;
		player2InFight = a;
	}
}
