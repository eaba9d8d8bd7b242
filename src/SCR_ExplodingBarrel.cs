/*
 * Explodes a barrel once. It plays a sound and finds colliders within m_ExplosionRange on the
 * explosion layers. Enemies and the player take distance-scaled damage, SCR_DummyZombie gets a
 * zero-damage hit, other rigidbodies get an explosion force, and other destructible objects take
 * full damage, which can set off further barrels. It then spawns the particle effect, raises a
 * saved barrel count that unlocks two achievements, and removes its GameObject.
 */
using UnityEngine;

public class SCR_ExplodingBarrel : SCR_DestructableObject
{
    public float m_ExplosionRange;
    public float m_ExplosionDamage;
    public ParticleSystem m_Particles;
    public float m_ExplosionForce;

    public AudioClip m_ExplosionClip;

	
	
    public override void Destroy()
    {
        if (!m_IsDestroyed)
        {
            // This flag is set before any damage is dealt, so a neighbouring barrel whose blast
            // reaches back here skips this one instead of re-entering Destroy.
            m_IsDestroyed = true;
            bool dealDamage = false;
            SCR_AudioManager.Instance().PlaySound(m_ExplosionClip, transform.position, 1.0f);

            //sphere for the explosion area for the object, doing damage
            Collider[] list = Physics.OverlapSphere(transform.position, m_ExplosionRange, SCR_Constants.c_ExplosionLayerMask);

            for (int i = 0; i < list.Length; i++)
            {
                SCR_Enemy_Base enemy = list[i].GetComponent<SCR_Enemy_Base>();
                if (enemy != null)
                {
                    float distance = Vector3.Distance(transform.position, enemy.transform.position);
                    // Damage falls off as 1 / (d/range + 1)^2, full at the centre and a quarter at
                    // the edge. With range 10 and distance 5 the factor is 1/2.25, so 100 damage
                    // becomes 44.
                    float damageDropoff = 1.0f / Mathf.Pow((distance / m_ExplosionRange + 1.0f),2);
                    enemy.Damage(new object[] {(int)(m_ExplosionDamage * damageDropoff), (int)eWeaponSelectorTypes.eWST_Max});
                }

                SCR_PlayerStats player = list[i].GetComponent<SCR_PlayerStats>();
                if(player)
                {
                    float distance = Vector3.Distance(transform.position, player.transform.position);
                    float damageDropoff = 1.0f / Mathf.Pow((distance / m_ExplosionRange + 1.0f), 2); ;
                    player.ModifyHealth(-(int)(m_ExplosionDamage* damageDropoff));
                }

                //zombie door
                SCR_DummyZombie zomdoor = list[i].GetComponent<SCR_DummyZombie>();
                if (zomdoor != null)
                {
                    zomdoor.Damage(0, eWeaponSelectorTypes.eWST_Max);
                }

                //Rigid bodies
                Rigidbody rb = list[i].GetComponent<Rigidbody>();
                // Rigidbodies tagged Player or Enemy get no push, and the 2.0 upwards modifier
                // lifts the others.
                if (rb && rb.tag != "Player" && rb.tag != "Enemy")
                {
                    rb.AddExplosionForce(m_ExplosionForce, transform.position, m_ExplosionRange, 2.0f);
                }

                //Explosive barrels
                SCR_DestructableObject destructable = list[i].GetComponent<SCR_DestructableObject>();
                // The ID check skips the barrel's own collider, and objects already destroyed are
                // skipped, so chain reactions end.
                if(destructable && destructable.ID != ID && !destructable.m_IsDestroyed)
                {
                    dealDamage = destructable.Damage((int)m_ExplosionDamage);
                }
            }

            //Particle effect
            GameObject e = Instantiate(m_Particles, transform.position, transform.rotation) as GameObject;

            //Achievements
            int barrelCount = PlayerPrefs.GetInt("BarrelCount",0);
            ++barrelCount;
            PlayerPrefs.SetInt("BarrelCount", barrelCount);

            // Both checks run on every explosion, so SetAchievement is called again for each
            // barrel past 50 or 100.
            if(barrelCount >= 50)
            {
                SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_EXBarrel_50);
            }
            if (barrelCount >= 100)
            {
                SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_EXBarrel_100);
            }

            base.Destroy();

            Destroy(gameObject);
        }
    }
}
