/*
 * Holds whether a move or attack is allowed and a distance, all set through the constructor.
 */
using UnityEngine;

[System.Serializable]
public class Possibility {
    public  bool canMove = false;
    public bool canAttack = false;
    public int distance = 0;

    public Possibility(bool cm, bool ca, int d) {
        canMove = cm;
        canAttack = ca;
        distance = d;
    }
}
