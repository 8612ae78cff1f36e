/*
 * Thrusting attack that builds directly on Attack rather than on the melee classes. AttackBegin
 * spends a weight-based charge; when that charge fails, it drains whatever stamina is left and
 * plays the strain sound instead. In both cases it starts the base timers and then replaces them
 * with a fixed 0.2 s lockout and 0.3 s cooldown. When the lockout ends, AttackExecute damages
 * doors inside the weapon's spread and then targets inside its aim spread. Both passes always run,
 * and the miss sound plays only if neither of them hit.
 */
using UnityEngine;
using System;


public class Impale : Attack
{
    /// <summary>
    /// Loaded before base.Start and used for the decal left on each target struck.
    /// </summary>
    UnityEngine.Object spatterPrefab;

    protected override string determineAnimationName()
    {
        return "Impale";
    }
    protected override void Start()
    {
        spatterPrefab = Resources.Load("Spatter");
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

        // For example, a weapon of weight 2 needs 380 stamina. If UseEnergy reports failure, the
        // else branch still attacks with the same timers after draining the remainder.
        if (energy.UseEnergy(charge))
        {
            base.AttackBegin();

            swing.Play("Impale");

            //distribute lag as required
            loTimer = 0.2f;
            // Set after base.AttackBegin, which had loaded the inherited lockout and cooldown
            // fields, so these fixed values win.
            cdTimer = 0.3f;
        }
        else
        {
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
        // Doors are tested with getRange and getSpread, while the target pass below uses
        // getAimSpread for its cone.
        foreach (GameObject door in targetting.doors)
        {
            float distance = Vector3.Distance(gameObject.transform.position, door.transform.position);
            if (distance < currentWeapon.getRange())
            {
                RaycastHit hitInfo;
                Vector3 direction = door.transform.position - gameObject.transform.position;

                Physics.Raycast(gameObject.transform.position, direction, out hitInfo);
                if (hitInfo.transform == door.transform)
                {
                    Vector3 flatOffset = door.transform.position - gameObject.transform.position;
                    flatOffset.y = 0;
                    Vector3 flatDirection = flatOffset;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    flatDirection.Normalize();
                    fwdFacing.Normalize();

                    if (Vector3.Dot(flatDirection, fwdFacing) > currentWeapon.getSpread())
                    {
                        didItDamageSomething = true;
                        hit1Audio.Play();
                        Door doorScript = (Door)door.GetComponent("Door");
                        // Every door that is in range, in sight and in the cone takes 3 damage;
                        // the loop does not stop after the first.
                        doorScript.damageDoor(3);
                    }
                }
            }
        }
        foreach (GameObject target in targetting.targets)
        {
            Injuries targetsInjuries = (Injuries)target.GetComponent(typeof(Injuries));
            float distance = Vector3.Distance(gameObject.transform.position, target.transform.position);
            // Targets are filtered only by range, line of sight and the aim cone.
            if (distance < currentWeapon.getRange())
            {
                RaycastHit hitInfo;
                Vector3 direction = target.transform.position - gameObject.transform.position;

                Physics.Raycast(gameObject.transform.position, direction, out hitInfo);
                if (hitInfo.transform == target.transform)
                {
                    Vector3 flatOffset = target.transform.position - gameObject.transform.position;
                    flatOffset.y = 0;
                    Vector3 flatDirection = flatOffset;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    flatDirection.Normalize();
                    fwdFacing.Normalize();
                    if (Vector3.Dot(flatDirection, fwdFacing) > currentWeapon.getAimSpread())
                    {
                        //spawn decal
                        GameObject spatter = (GameObject)Instantiate(spatterPrefab);
                        spatter.transform.position = target.transform.position;
                        spatter.transform.forward = flatOffset;
                        
                        // Halfway between the aim spread and 1: a nearly dead-centre thrust kills,
                        // the rest of the aim cone cripples twice.
                        if (Vector3.Dot(flatDirection, fwdFacing) > (1 + currentWeapon.getAimSpread()) / 2)
                        {
                            // For example, with an aim spread of 0.8 this branch needs a cosine
                            // above 0.9. A kill costs 1000 stamina and makes a noise of 5000 from
                            // the attacker's position.
                            noiseMaker.Noise(gameObject.transform,5000f); 
                            didItDamageSomething = true;                           
                            hit2Audio.pitch = UnityEngine.Random.Range(.75f, 1f);
                            hit2Audio.Play();
                            energy.UseEnergy (1000);
                     
                                targetsInjuries.Kill();
                   
                        }
                        else
                        {
                            //made Noise
                            noiseMaker.Noise(gameObject.transform, 5000f);
                            didItDamageSomething = true;
                            // The cripple branch has the same cost and noise, but its hit sound is
                            // pitched between 1 and 1.25 rather than between 0.75 and 1.
                            hit2Audio.pitch = UnityEngine.Random.Range(1, 1.25f);
                            hit2Audio.Play();
                            energy.UseEnergy(1000);
                            targetsInjuries.Cripple();
                            targetsInjuries.Cripple();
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
