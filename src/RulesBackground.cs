/*
 * Copies one background's scale and x/y position onto a second background and sets that second one
 * at depth -1.
 */
using UnityEngine;

[System.Serializable]
public class RulesBackground : MonoBehaviour
{
	public GameObject rulesBackGround;
	public GameObject rulesBackGround1;
	

	
	
	void Start ()
	{
		rulesBackGround1.transform.localScale = rulesBackGround.transform.localScale;
		Vector3 position = rulesBackGround1.transform.position;
		position.x = rulesBackGround.transform.position.x;
		position.y = rulesBackGround.transform.position.y;
		position.z = -1.0f;
		rulesBackGround1.transform.position = position;
	}	
}
