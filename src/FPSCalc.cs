/*
 * Sets up frame counting: a half-second interval, a start time and zero frames.
 */
using UnityEngine;

[System.Serializable]
public partial class FPSCalc : MonoBehaviour {
   public FPSCalc() {
         updateInterval = 0.5f;
      }

   public void Start() {
         // Real time ignores Time.timeScale, so slowing or pausing the game leaves measured
         // intervals unchanged.
         lastInterval = Time.realtimeSinceStartup;
         frames = 0;
      }
}
