/*
 * Recycles this effect object once its particles have finished, or on any frame where the proxy
 * fetched in Awake reports isQuit. A countdown limits the finish check to every half second. The
 * check uses the particleSystem reference when it is set, otherwise scans all child
 * ParticleSystems, and calls Recycle only when none of them is alive.
 */
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;

public class ParticleRecycler : Recycler
{
    
    DotaProxy _dotaProxy;

    void Awake()
    {
        _dotaProxy = Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
    }

    void Update()
    {
        if (_dotaProxy != null && _dotaProxy.isQuit)
        {
            Recycle();
        }

        countdown -= Time.deltaTime;
        if (countdown < 0.0f)
        {
            countdown = checkInterval;
            if (particleSystem != null)
            {
                if (particleSystem.IsAlive() == false)
                {
                    Recycle();
                }
            }
            else
            {
                // Fetched again on each check, so children added after Awake are included.
                var childSystems = GetComponentsInChildren<ParticleSystem>();
                noneAlive = true;
                
                foreach (ParticleSystem ps in childSystems)
                {
                    if (ps.IsAlive() == true)
                    {
                        noneAlive = false;
                    }
                }
                if (noneAlive == true)
                {
                    Recycle();
                }
            }
        }
    }

    private float checkInterval = 0.5f;
    private float countdown = 0.5f;
    private bool noneAlive = true;
}
