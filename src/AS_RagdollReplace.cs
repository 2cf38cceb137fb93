/*
 * Falls back to this hierarchy's root object when LootAtObject is unassigned.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour
{
    public GameObject LootAtObject;
	void Start () 
	{
		if(LootAtObject==null)
		{
			LootAtObject = transform.root.gameObject;
		}
	}
}
