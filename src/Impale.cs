using UnityEngine;
using System;


/// <summary>
/// Thrust attack: doors take 3 damage, and an enemy in the aim cone is killed or crippled twice.
/// </summary>
public class Impale : Attack
{
    UnityEngine.Object spatterPrefab;

    protected override string determineAnimationName()
    {
        return "Impale";
    }
    protected override void Start()
    {
        // Loaded before base.Start, but either order works because AttackExecute runs only after a
        // wind-up.
        spatterPrefab = (Resources.Load("Spatter"));
        base.Start();
    }
    protected override void Awake()
    {
        base.Awake();
    }

    public override void AttackBegin()
    {
        //initial charge cost
        float charge = 190 * currentWeapon.getWeight();

        if (energy.UseEnergy(charge))
        {
            base.AttackBegin();

            swing.Play("Impale");

            //distribute lag as required
            loTimer = 0.2f;
            // Replaces the cooldown set by the base class; it counts down alongside the 0.2 s
            // wind-up.
            cdTimer = 0.3f;
        }
        else
        {
            // If stamina is short the attack still happens, draining all remaining stamina and
            // playing the strain sound.
            charge = energy.GetCurrentStam();
            energy.UseEnergy(charge);
            
            strain.Play();
            base.AttackBegin();

            swing.Play("Impale");
            loTimer = 0.2f;
            cdTimer = 0.3f;
        }

    }


    public override void AttackExecute()
    {
        Debug.Log("Attack");
        bool didItDamageSomething = false;
        // Doors and enemies are both checked, so a single thrust can damage a door and an enemy.
        foreach (GameObject dor in (targetting.doors))
        {
            float bb = Vector3.Distance(gameObject.transform.position, dor.transform.position);
            if (bb < currentWeapon.getRange())
            {
                RaycastHit ray;
                Vector3 fwdd = dor.transform.position - gameObject.transform.position;

                Physics.Raycast(gameObject.transform.position, fwdd, out ray);
                if (ray.transform == dor.transform)
                {
                    Vector3 arc = dor.transform.position - gameObject.transform.position;
                    arc.y = 0;
                    Vector3 arcc = arc;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    arcc.Normalize();
                    fwdFacing.Normalize();

                    // Doors use the wider spread cone, while enemies below use the aim spread.
                    if (Vector3.Dot(arcc, fwdFacing) > currentWeapon.getSpread())
                    {
                        didItDamageSomething = true;
                        hit1Audio.Play();
                        Door dorscript = (Door)dor.GetComponent("Door");
                        dorscript.damageDoor(3);
                    }
                }
            }
        }
        foreach (GameObject ii in (targetting.targets))
        {
            Injuries cc = (Injuries)ii.GetComponent(typeof(Injuries));
            float bb = Vector3.Distance(gameObject.transform.position, ii.transform.position);
            if (bb < currentWeapon.getRange())
            {
                RaycastHit ray;
                Vector3 fwdd = ii.transform.position - gameObject.transform.position;

                Physics.Raycast(gameObject.transform.position, fwdd, out ray);
                if (ray.transform == ii.transform)
                {
                    Vector3 arc = ii.transform.position - gameObject.transform.position;
                    arc.y = 0;
                    Vector3 arcc = arc;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    arcc.Normalize();
                    fwdFacing.Normalize();
                    if (Vector3.Dot(arcc, fwdFacing) > currentWeapon.getAimSpread())
                    {
                        //spawn decal
                        GameObject bux = (GameObject)Instantiate(spatterPrefab);
                        bux.transform.position = ii.transform.position;
                        bux.transform.forward = arc;
                        
                        // Halfway between the aim spread and 1: a nearly dead-centre thrust kills,
                        // the rest of the aim cone cripples twice.
                        if (Vector3.Dot(arcc, fwdFacing) > (1 + currentWeapon.getAimSpread()) / 2)
                        {
                            noiseMaker.Noise(gameObject.transform,5000f); 
                            didItDamageSomething = true;                           
                            hit2Audio.pitch = UnityEngine.Random.Range(.75f, 1f);
                            hit2Audio.Play();
                            // Every enemy hit costs a further 1000 stamina, on top of the charge.
                            energy.UseEnergy (1000);
                     
                                cc.Kill();
                   
                        }
                        else
                        {
                            //made Noise
                            noiseMaker.Noise(gameObject.transform, 5000f);
                            didItDamageSomething = true;
                            hit2Audio.pitch = UnityEngine.Random.Range(1, 1.25f);
                            hit2Audio.Play();
                            energy.UseEnergy(1000);
                            cc.Cripple();
                            cc.Cripple();
                        }
                    }
                }
            }
        }

        if (!didItDamageSomething)
        {
            miss2Audio.Play();
        }
    }


    protected override void Update()
    {
        base.Update();
    }
}
