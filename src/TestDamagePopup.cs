/*
 * Scene test hook for SpriteText. AddDamagePopup spawns a red 123456 popup at the origin, and
 * Reset reuses that popup as a green 123 at x 3.
 */
using UnityEngine;

public class TestDamagePopup : MonoBehaviour
{
    public GameObject DamagePrefab;
    public GameObject CurrentDamage;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void AddDamagePopup()
    {
        var damageObject = Instantiate(DamagePrefab);
        var damageScript = damageObject.GetComponent<SpriteText>();
        damageScript.SetData("123456", Vector3.zero, Color.red, null);
        CurrentDamage = damageObject;
    }

    public void Reset()
    {
        // Needs AddDamagePopup first, since CurrentDamage is unset until then. The shorter text
        // exercises the destroying of surplus character objects.
        var damageScript = CurrentDamage.GetComponent<SpriteText>();

        damageScript.SetData("123", new Vector3(3, 0, 0), Color.green, null);
    }
}
