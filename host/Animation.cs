using UnityEngine;

// The animator's part in the hero's attack: the swing's clip switches the weapon collider on
// in the middle of the swing (from 0.7 of the attack animation, when the slash sounds, to 1.2).
public class HeroWeaponSwing : MonoBehaviour
{
    public HeroController controller;
    public GameObject weapon;

    void Update()
    {
        bool swinging = controller.attack && controller.type != HeroController.AttackType.Pistol
            && controller.attackAnim >= 0.6f && controller.attackAnim < 1.2f;
        if (weapon.activeSelf != swinging) weapon.SetActive(swinging);
    }
}
