/*
 * A pooled projectile that, once StartMove is called, flies along the main camera's facing each
 * physics step, sphere-casts ahead for a hit, reports the hit through MyPlayer.instance.Attack and
 * hands itself back to PullObjects on a hit or after LIVE_TIME seconds. Until StartMove sets
 * isMove, FixedUpdate does nothing.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

    public float power;
    public string itemName = string.Empty;
    private float timer;
    public bool isMove; //activity indicator
    public float speed = 10;
    private const float LIVE_TIME = 5f;

    private void OnEnable()
    {
        // Reset on every enable so a reused bullet gets its full five seconds again.
        timer = 0; //live time
    }

    private void Disable()
    {
        PullObjects.Return(gameObject, false); //to gameobject
        isMove = false; //disable
        gameObject.SetActive(false);
    }

    public void StartMove(Transform muzzle, string itemName)
    {
        this.isMove = true; //enable activity
        this.itemName = itemName;
        // Damage is read once at launch, so stat changes later do not affect a bullet already in
        // flight.
        power = MyPlayer.instance.GetShootingWeaponStat(StatEnum.ATTACK);
        transform.position = muzzle.position; //set to parent
        // Direction comes from the camera, not the muzzle; only the position is taken from the
        // muzzle.
        transform.rotation = Camera.main.transform.rotation; //move forward
        gameObject.SetActive(true); //activate gameobject
    }

    private void FixedUpdate()
    {
        OnUpdate(Time.fixedDeltaTime);
    }

    private void OnUpdate(float dt)
    {
        if (!isMove)
        {
            return;
        }

        timer += dt;
        if (timer >= LIVE_TIME)
        {
            Disable();
            return;
        }

        // With the default speed and a 0.02 s step this moves 0.2 units per step.
        transform.Translate(transform.forward * (dt * speed), Space.World);

        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit;
            
        // The cast reaches twice the step distance (0.4 units in that example) with radius 0.1 on
        // all layers, triggers included, so it checks ahead of where the next step will land.
        if (Physics.SphereCast(ray, 0.1f, out hit, dt * speed * 2f, -1, QueryTriggerInteraction.Collide)) //shot
        {
            // A Player hit returns without disabling, so the bullet keeps flying.
            if (hit.transform.CompareTag("Player")) //hehehe, lol
            {
                return;
            }

            Debug.Log("popali: " + hit.transform.name);
            
            MyPlayer.instance.Attack(hit.transform, (int)power, itemName, string.Empty);

            Disable(); //turn off the bullet
        }
    }
}
