/*
 * A component that carries the package text of one game entry.
 */
using UnityEngine;

public class MoreGameButtonClick : MonoBehaviour {
	public string PackageName;
}
