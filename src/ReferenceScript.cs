using UnityEngine;

public class ReferenceScript : MonoBehaviour
{
    public PlayerScript player;
    public EnemyScript enemy;
    /// <summary>
    /// Other scripts look these up in their own Start, so whether these fields are set by then
    /// depends on Start order.
    /// </summary>
    public InvisEnemyScript invisEnemy; // I need to indentify that this script is involved due to the amount of enemies with different scripts.
    public SuperStrengthEnemyScript superStrengthEnemy;
    public GunEnemyScript gunEnemy;
    void Start()
    {
        // Finds objects by exact scene name once at start; renaming any of them leaves the field
        // null and breaks every script that reads it.
        player = GameObject.Find("Player").gameObject.GetComponent<PlayerScript>();
        enemy = GameObject.Find("Police").gameObject.GetComponent<EnemyScript>();
        invisEnemy = GameObject.Find("InvisMan").gameObject.GetComponent<InvisEnemyScript>();
        superStrengthEnemy = GameObject.Find("BuffPolice").gameObject.GetComponent<SuperStrengthEnemyScript>();
        gunEnemy = GameObject.Find("GunPolice").gameObject.GetComponent<GunEnemyScript>();
    }
}
