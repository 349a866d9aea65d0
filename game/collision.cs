/*
 * Kills a zombie when the object carrying this component hits one. OnCollisionEnter walks the
 * contacts and stops at the first match. A match is either the struck collider's own name (a body
 * hit) or a "Bip01 Head" collider whose collision root has a zombie name (a head hit). For that
 * match it spawns the paired prefab, destroys the zombie or its root, and may play a clip. Each
 * kill schedules enemycountin through Invoke, which raises the static count and sets
 * SimpleGUI.missioncomplete once FindWithTag finds no "Enemy" object. All prefab and clip fields
 * must be assigned in the Inspector, since a null prefab makes Instantiate throw at the hit.
 */
using UnityEngine;

/// <summary>
/// Turns a bullet's collision into a kill: removes the zombie that was hit, spawns that zombie's
/// body or head effect, plays a death sound and later adds to enemycount, completing the mission
/// when no zombie is left.
/// </summary>
public class collision : MonoBehaviour
{
    /// <summary>
    /// Each zombie type has an "a" effect for body hits and a "b" effect for head hits.
    /// </summary>
    public GameObject fatzombie1a;
    /// <summary>
    /// Used only by the head branch whose root name is "FatZombie1". Every field below is picked by
    /// the string its branch tests, not by its position in this list.
    /// </summary>
    public GameObject fatzombie1b;

    /// <summary>
    /// The numbers in the field names match the numbers in the names tested, so fatzombie2a goes
    /// with "FatZombie2" and fatzombie2b with a FatZombie2 head.
    /// </summary>
    public GameObject fatzombie2a;
    public GameObject fatzombie2b;

    public GameObject fatzombie3a;
    public GameObject fatzombie3b;

    /// <summary>
    /// Five female pairs are covered, more than the fat or male groups; each needs both prefabs set
    /// even if only body or only head hits happen in a level.
    /// </summary>
    public GameObject femalezombie1a;
    public GameObject femalezombie1b;

    public GameObject femalezombie2a;
    public GameObject femalezombie2b;

    public GameObject femalezombie3a;
    public GameObject femalezombie3b;

    public GameObject femalezombie4a;
    public GameObject femalezombie4b;

    public GameObject femalezombie5a;
    public GameObject femalezombie5b;


    /// <summary>
    /// Four male pairs are covered, giving twelve zombie names in all across the three groups, each
    /// with one body branch and one head branch.
    /// </summary>
    public GameObject malezombie1a;
    public GameObject malezombie1b;

    public GameObject malezombie2a;
    public GameObject malezombie2b;

    public GameObject malezombie3a;
    public GameObject malezombie3b;


    public GameObject malezombie4a;
    public GameObject malezombie4b;

   


    /// <summary>
    /// Static, so it is one count shared by every instance of this component; SimpleGUI resets it
    /// to 0 when the level starts.
    /// </summary>
    public static int enemycount = 0;
    /// <summary>
    /// PlayClipAtPoint makes its own short-lived audio object, so no AudioSource component is
    /// needed on this object for these clips.
    /// </summary>
    public AudioClip MaleDeath1, MaleDeath2, MaleDeath3;
    /// <summary>
    /// FemaleDeath3 plays only for FemaleZombie3, while FemaleDeath1 and FemaleDeath2 are each
    /// shared by two female types.
    /// </summary>
    public AudioClip FemaleDeath1, FemaleDeath2, FemaleDeath3;
    /// <summary>
    /// fatdeath1 to fatdeath3 pair one to one with FatZombie1 to FatZombie3, for both body and head
    /// hits.
    /// </summary>
    public AudioClip fatdeath1, fatdeath2, fatdeath3;


    /// <summary>
    /// Contacts are scanned in order and the first one that matches a branch handles the hit; the
    /// break in each branch makes it one kill per collision at most.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // One collision can report several contacts, and the one whose collider matches need not
        // be the first, so every contact is tested until one matches.
        foreach (ContactPoint contact in collision.contacts)
        {
            // A body hit is recognised by the collider's own object name. The branch destroys only
            // that object, so the name must sit on the object that should disappear.
            if (contact.otherCollider.gameObject.name == "FatZombie1")
            {
                // The effect always spawns at the first contact point, even when a later contact
                // matched, and takes the rotation of the collider that was hit.
                GameObject effect = (GameObject)Instantiate(fatzombie1a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // A delay of 0 destroys the object at the end of this frame, so it can still be
                // read for the rest of this call.
                Destroy(contact.otherCollider.gameObject, 0);
                // Sound plays only when the stored "SoundOn" value is exactly "True"; any other
                // value stays silent. It plays at this object's position, not at the zombie's.
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath1, transform.position);
                // The effect object lives for 1.5 s, the same delay as the kill count.
                Destroy(effect, 1.5f);
                // The kill is counted 1.5 s after the hit, not at the moment of the hit.
                Invoke("enemycountin", 1.5f);
                // Without this break, a second contact on the same collider would still pass the
                // name test, because the object survives until frame end. It would then spawn a
                // second effect, play a second sound and schedule a second count for one kill.
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FatZombie1")
            {
                // The names must match exactly. A root or collider whose name differs, for example
                // by a suffix added when a copy is made at runtime, falls through every branch,
                // and the hit does nothing.
                GameObject effect = (GameObject)Instantiate(fatzombie1b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // Destroying the root removes the whole zombie hierarchy, not only the head
                // collider.
                Destroy(collision.transform.root.gameObject, 0);
                // A head kill plays the same clip as a body kill of the same type, so only the
                // spawned prefab tells the two apart.
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath1, transform.position);
                // Invoke comes before Destroy(effect) here, the reverse of the body branch. Both
                // calls only schedule work, so the order changes nothing.
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                // The break matters for heads too: the root stays alive until frame end, so
                // another head contact in this collision would match again and count the same
                // zombie twice.
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FatZombie2")
            {
                // From here on each body branch repeats the FatZombie1 steps, and only the tested
                // name, the prefab and the clip differ.
                GameObject effect = (GameObject)Instantiate(fatzombie2a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // If the object with this name is a child and not the root, the rest of the
                // hierarchy stays in the scene and may still carry the "Enemy" tag that
                // enemycountin searches for.
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath2, transform.position);
                // Every branch uses the same 1.5 s delay. Two kills a moment apart give two
                // separate calls, each adding exactly one.
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FatZombie2")
            {
                GameObject effect = (GameObject)Instantiate(fatzombie2b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // collision.transform belongs to the object that was hit, so its root is the top
                // of that zombie's hierarchy.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FatZombie3")
            {
                GameObject effect = (GameObject)Instantiate(fatzombie3a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FatZombie3")
            {
                GameObject effect = (GameObject)Instantiate(fatzombie3b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "FemaleZombie1")
            {
                // The female body branches test names that start with "FemaleZombie". The head
                // branches below them reuse the same "Bip01 Head" collider name and tell the types
                // apart only through the root name.
                GameObject effect = (GameObject)Instantiate(femalezombie1a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }

            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie1")
            {
                GameObject effect = (GameObject)Instantiate(femalezombie1b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // Root destruction takes the whole hierarchy, so a body collider in the same
                // zombie cannot score a second kill on a later collision.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie2")
            {
                GameObject effect = (GameObject)Instantiate(femalezombie2a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie2")
            {
                GameObject effect = (GameObject)Instantiate(femalezombie2b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // This root is the same hierarchy whose name was just tested, so the branch never
                // destroys a zombie of another type.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie3")
            {
                GameObject effect = (GameObject)Instantiate(femalezombie3a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // The collider object is read again here after Instantiate has used its rotation.
                // Destroy only marks it, so both reads see the same live object.
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie3")
            {
                GameObject effect = (GameObject)Instantiate(femalezombie3b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie4")
            {
                // FemaleZombie4 reuses FemaleDeath1; there is no separate clip for it.
                GameObject effect = (GameObject)Instantiate(femalezombie4a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // As in every body branch, the effect takes the rotation of the collider that was
                // hit, not this object's rotation.
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie4")
            {
                GameObject effect = (GameObject)Instantiate(femalezombie4b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // Because the whole root goes, any effect attached under the zombie would go with
                // it. The spawned effect is not parented, so it stays for its own 1.5 s.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie5")
            {
                // FemaleZombie5 reuses FemaleDeath2.
                GameObject effect = (GameObject)Instantiate(femalezombie5a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // Body and head branches of one type always share a clip, so changing one type's
                // sound means editing both branches.
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie5")
            {
                GameObject effect = (GameObject)Instantiate(femalezombie5b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // With every head branch testing the same collider name, the branch order decides
                // nothing here. Only the root name picks the branch.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "MaleZombie1")
            {
                GameObject effect = (GameObject)Instantiate(malezombie1a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
               // PlayerPrefs is read on each kill, so a change to "SoundOn" takes effect at the
               // next hit with no reload.
               if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie1")
            {
                GameObject effect = (GameObject)Instantiate(malezombie1b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // For a MaleZombie1 head, the effect still uses collision.contacts[0] even if the
                // head contact came later in the list.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }





            else if (contact.otherCollider.gameObject.name == "MaleZombie2")
            {
                GameObject effect = (GameObject)Instantiate(malezombie2a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // MaleDeath2 also serves MaleZombie4, so swapping this clip changes the sound of
                // both types.
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie2")
            {
                GameObject effect = (GameObject)Instantiate(malezombie2b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // As with the other head branches, a zombie whose head collider has a different
                // name is only ever killed by a body hit.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "MaleZombie3")
            {
                GameObject effect = (GameObject)Instantiate(malezombie3a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // The destroyed object is read by name only, so renaming a MaleZombie3 object in
                // the scene or prefab stops this branch from matching it.
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie3")
            {
                GameObject effect = (GameObject)Instantiate(malezombie3b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "MaleZombie4")
            {
                // MaleZombie4 reuses MaleDeath2.
                GameObject effect = (GameObject)Instantiate(malezombie4a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // The last body branch. Any other collider name, including this object hitting
                // walls or the ground, runs through all branches with no effect.
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(effect, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie4")
            {
                GameObject effect = (GameObject)Instantiate(malezombie4b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // The last head branch. After it the loop moves to the next contact, and a
                // collision with no matching contact ends with nothing spawned or counted.
                Destroy(collision.transform.root.gameObject, 0);
               if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                // The effect is destroyed after 1.5 s whether or not its own animation or
                // particles have finished.
                Destroy(effect, 1.5f);
                break;
            }
        }

    }


    /// <summary>
    /// Runs on a delay set by Invoke, once for each kill. It adds one kill and completes the mission
    /// once no object tagged "Enemy" is left.
    /// </summary>
    void enemycountin()
    {
        // Invoke callbacks run on Unity's main thread one after another, so increments from
        // several instances happen in sequence. If this component is destroyed within the 1.5 s,
        // the pending Invoke is cancelled and that kill is never counted.
        enemycount++;
        // FindWithTag returns null only when no active object carries the tag. Since the zombie
        // was destroyed at the end of the hit's frame and this runs 1.5 s later, the one just
        // killed is no longer found. For example, with one Enemy left, the hit destroys it and the
        // search 1.5 s later returns null, completing the mission.
        if (GameObject.FindWithTag("Enemy") == null)
            SimpleGUI.missioncomplete = true;
    }
}
