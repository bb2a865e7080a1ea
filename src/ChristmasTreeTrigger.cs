/*
 * While a Player-tagged collider is inside the trigger, a coroutine heals the player, adds food
 * and heals the pet by tree.restore every tree.TIME seconds, with the first tick after one full
 * interval; leaving stops it.
 */
using System.Collections;
using UnityEngine;

public class ChristmasTreeTrigger : MonoBehaviour {
    public ChristmasTree tree;

	public ChristmasTreeTrigger () {
		
	}

	
	void OnTriggerEnter (Collider col) {
		if (!col.CompareTag ("Player"))
			return;
              // Each entry starts another loop; OnTriggerExit stops every coroutine on this
              // component.
              StartCoroutine(Restore());
	}
	
	void OnTriggerExit(Collider col) {
		if (!col.CompareTag ("Player"))
			return;
              StopAllCoroutines();
	}

       private IEnumerator Restore()
       {
           while (true)
           {
                yield return new WaitForSeconds(tree.TIME);
                WorldEvents.UseSkill(SkillsEnum.Heal);
                MyPlayer.instance.AddHP("cristmas_tree", tree.restore, false);
                MyPlayer.instance.AddFood(tree.restore);
                // The pet is healed only when it has a nonzero id.
                if (MyPlayer.instance.pet.id != 0) {
                    MyPlayer.instance.pet.AddHP (tree.restore);
                }
           }
       }

}
