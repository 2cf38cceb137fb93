/*
 * Groups an index, a distance and a name as one value.
 */
using UnityEngine;

struct casthit
{
	public int index;
	public float distance;
	public string name;
}
