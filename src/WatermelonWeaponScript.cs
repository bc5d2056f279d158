/*
 * A thrown watermelon that cracks or bursts when a heavy body hits it hard enough. Start rolls
 * once whether this melon may burst straight from full; otherwise the first hard hit only cracks
 * it and the next hard hit bursts it. Bursting damages a struck body part, applies an area
 * explosion, spawns two watermelon pieces three levels up and destroys the weapon.
 */
using System;
using UnityEngine;

public class WatermelonWeaponScript : FruitWeaponScript
{
    public const int STATE_FULL = 0;
    public const int STATE_CRACKED = 1;
    public const int STATE_EXPLODED = 2;

    /// <summary>
    /// Compared against UnityEngine.Random.value in Start, so roughly three in ten melons burst on
    /// their first hard hit.
    /// </summary>
    public const float CHANCE_EXPLODE = 0.3f;



    private int explodedState;
    private Boolean canFullWatermelonExplode;


    protected override void Reset()
    {
        base.Reset();
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();

        //Some WATERMELONS blow when you drop them
        if(UnityEngine.Random.value < WatermelonWeaponScript.CHANCE_EXPLODE)
        {
            canFullWatermelonExplode = true;
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    protected override void OnCollisionEnter(Collision collision)
    {
        // Once burst, later collisions are ignored.
        if (explodedState == WatermelonWeaponScript.STATE_EXPLODED) return;
        
        // Only hits from rigidbodies heavier than 2 count, so colliders without a rigidbody never
        // crack or burst the melon.
        if (collision.rigidbody != null && collision.rigidbody.mass > 2)
        {
            // Squared speed, so velocityToExplode is in squared units: a threshold of 25 matches a
            // relative speed of 5.
            float velocity =  collision.relativeVelocity.sqrMagnitude;

            if (explodedState == WatermelonWeaponScript.STATE_FULL && !canFullWatermelonExplode && velocity >= velocityToExplode)
            {
                //SPRITECHANGE
                tk2dSprite mySprite = this.gameObject.GetComponent<tk2dSprite>();
                mySprite.spriteId = mySprite.GetSpriteIdByName("watermelon1");
                explodedState = WatermelonWeaponScript.STATE_CRACKED;

                GHUtility.PlaySound(collideBossSounds, gameObject.transform.position);

            } else if( (explodedState == WatermelonWeaponScript.STATE_FULL && canFullWatermelonExplode && velocity >= velocityToExplode) ||
                (explodedState == WatermelonWeaponScript.STATE_CRACKED && velocity >= velocityToExplode))
            {
                if (collision.gameObject.tag == "BodyPart")
                {
                    SendBossDamage(collision);
                }


                DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, gameObject.transform.position);
                GHUtility.PlaySound(collideBossSounds, gameObject.transform.position);
                explodedState = WatermelonWeaponScript.STATE_EXPLODED;

                new MessageCreateWeapon(WeaponType.WatermelonPiece, currentLevel + 3, gameObject.transform.position, 1);
                new MessageCreateWeapon(WeaponType.WatermelonPiece, currentLevel + 3, gameObject.transform.position, 2);

                DestroyWeapon();
            }
        }
    }
}
