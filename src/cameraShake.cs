/*
 * Jitters the transform around its enable-time local position until shakeDuration runs out, then
 * snaps it back.
 */
using UnityEngine;

public class cameraShake : MonoBehaviour
{
   public Transform camTransform;
   public float shakeDuration;
   
   public float shakeAmount = 0.7f;
   public float decreaseFactor = 1.0f;
	Vector3 originalPos;
 
  void Awake()
   {
      if (camTransform == null)
      {
        camTransform = GetComponent(typeof(Transform)) as Transform;
      }
   }
 
   void OnEnable()
   {
      // Captured on enable, so every shake is centred on where the transform was at that moment.
      originalPos = camTransform.localPosition;
   }
 
   void Update()
   {
      if (shakeDuration > 0)
    		  {
			         camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
					           // With decreaseFactor 1, a shakeDuration of 0.5 lasts half a
					           // second; a factor of 2 halves that.
					           shakeDuration -= Time.deltaTime * decreaseFactor;
			 }
      else
      {
         shakeDuration = 0f;
         camTransform.localPosition = originalPos;
      }
   }
	}
