/*
 * Unity component whose Start and Update hooks are empty, so it adds no behavior.
 */
using UnityEngine;

[System.Serializable]
public class iguiMainMenuCode : MonoBehaviour {
   public void Start() {
      }

   public void Update() {
      }
}
