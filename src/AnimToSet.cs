/*
 * Bundles an Animator, a parameter name and bool, int and float values in one value type.
 */
using UnityEngine;

 internal struct AnimToSet{
	public Animator animator;
	public string name;
	public bool boolValue;
	public int intValue;
	public float floatValue;
 }
