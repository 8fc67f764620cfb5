/*
 * Counts down effectDuration seconds after each enable, then stops the particle system and its
 * children. It also disables any CFX3_Demo_Translate on the object so the effect stops moving.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;

    float endTime;

    void OnEnable()
    {
        endTime = effectDuration;
    }

    void Update()
    {
        // The guard makes the stop run once per enable; with effectDuration of zero or less,
        // nothing is stopped.
        if (endTime > 0)
        {
            endTime -= Time.deltaTime;
            if (endTime <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);

                CFX3_Demo_Translate translateScript = gameObject.GetComponent<CFX3_Demo_Translate>();
                if (translateScript != null)
                {
                    translateScript.enabled = false;
                }
            }
        }
    }
}
