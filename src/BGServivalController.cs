/*
 * Unity component whose Start and Update hooks are empty, so it adds no behavior.
 */
using UnityEngine;

[System.Serializable]
public class BGServivalController : MonoBehaviour {
   public void Start() {
      }

   public void Update() {
      }
}
