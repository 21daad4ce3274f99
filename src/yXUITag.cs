/*
 * A marker component carrying one editable flag, true by default.
 */
using UnityEngine;

public class yXUITag : MonoBehaviour {

	public bool editable=true;
}
