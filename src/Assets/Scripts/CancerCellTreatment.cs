/*
 * The static treatmentCount tracks how many treatment cells are currently enabled.
 */
using UnityEngine;

public class CancerCellTreatment : CancerCellBase {
    public static int treatmentCount;

    void OnEnable() {
        treatmentCount++;
    }

    void OnDisable() {
        treatmentCount--;
    }
}
