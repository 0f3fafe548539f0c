/*
 * A normal cell type that inherits all its behaviour from CancerCellBase unchanged.
 */
using UnityEngine;

public class CancerCellNormal : CancerCellBase {

}
