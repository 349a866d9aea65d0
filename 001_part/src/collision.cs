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
    public GameObject fatzombie1b;

    public GameObject fatzombie2a;
    public GameObject fatzombie2b;

    public GameObject fatzombie3a;
    public GameObject fatzombie3b;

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
    public AudioClip MaleDeath1, MaleDeath2, MaleDeath3;
    public AudioClip FemaleDeath1, FemaleDeath2, FemaleDeath3;
    public AudioClip fatdeath1, fatdeath2, fatdeath3;


    /// <summary>
    /// Contacts are scanned in order and the first one that matches a branch handles the hit; the
    /// break in each branch makes it one kill per collision at most.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            // A body hit is recognised by the collider's own object name. The branch destroys only
            // that object, so the name must sit on the object that should disappear.
            if (contact.otherCollider.gameObject.name == "FatZombie1")
            {
                // The effect always spawns at the first contact point, even when a later contact
                // matched, and takes the rotation of the collider that was hit.
                GameObject audio1 = (GameObject)Instantiate(fatzombie1a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // A delay of 0 destroys the object at the end of this frame, so it can still be
                // read for the rest of this call.
                Destroy(contact.otherCollider.gameObject, 0);
                // Sound plays only when the stored "SoundOn" value is exactly "True"; any other
                // value stays silent. It plays at this object's position, not at the zombie's.
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath1, transform.position);
                // The effect object lives for 1.5 s, the same delay as the kill count.
                Destroy(audio1, 1.5f);
                // The kill is counted 1.5 s after the hit, not at the moment of the hit.
                Invoke("enemycountin", 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FatZombie1")
            {
                GameObject audio2 = (GameObject)Instantiate(fatzombie1b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                // Destroying the root removes the whole zombie hierarchy, not only the head
                // collider.
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio2, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FatZombie2")
            {
                GameObject audio3 = (GameObject)Instantiate(fatzombie2a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio3, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FatZombie2")
            {
                GameObject audio4 = (GameObject)Instantiate(fatzombie2b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio4, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FatZombie3")
            {
                GameObject audio5 = (GameObject)Instantiate(fatzombie3a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio5, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FatZombie3")
            {
                GameObject audio6 = (GameObject)Instantiate(fatzombie3b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(fatdeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio6, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "FemaleZombie1")
            {
                GameObject audio7 = (GameObject)Instantiate(femalezombie1a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio7, 1.5f);
                break;
            }

            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie1")
            {
                GameObject audio8 = (GameObject)Instantiate(femalezombie1b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio8, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie2")
            {
                GameObject audio9 = (GameObject)Instantiate(femalezombie2a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio9, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie2")
            {
                GameObject audio10 = (GameObject)Instantiate(femalezombie2b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio10, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie3")
            {
                GameObject audio11 = (GameObject)Instantiate(femalezombie3a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio11, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie3")
            {
                GameObject audio12 = (GameObject)Instantiate(femalezombie3b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio12, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie4")
            {
                // FemaleZombie4 reuses FemaleDeath1; there is no separate clip for it.
                GameObject audio13 = (GameObject)Instantiate(femalezombie4a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio13, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie4")
            {
                GameObject audio14 = (GameObject)Instantiate(femalezombie4b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio14, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "FemaleZombie5")
            {
                // FemaleZombie5 reuses FemaleDeath2.
                GameObject audio15 = (GameObject)Instantiate(femalezombie5a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio15, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "FemaleZombie5")
            {
                GameObject audio16 = (GameObject)Instantiate(femalezombie5b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(FemaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio16, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "MaleZombie1")
            {
                GameObject audio17 = (GameObject)Instantiate(malezombie1a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
               if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio17, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie1")
            {
                GameObject audio18 = (GameObject)Instantiate(malezombie1b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath1, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio18, 1.5f);
                break;
            }





            else if (contact.otherCollider.gameObject.name == "MaleZombie2")
            {
                GameObject audio19 = (GameObject)Instantiate(malezombie2a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio19, 1.5f);
                break;
            }




            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie2")
            {
                GameObject audio20 = (GameObject)Instantiate(malezombie2b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio20, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "MaleZombie3")
            {
                GameObject audio21 = (GameObject)Instantiate(malezombie3a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio21, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie3")
            {
                GameObject audio22 = (GameObject)Instantiate(malezombie3b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath3, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio22, 1.5f);
                break;
            }


            else if (contact.otherCollider.gameObject.name == "MaleZombie4")
            {
                // MaleZombie4 reuses MaleDeath2.
                GameObject audio23 = (GameObject)Instantiate(malezombie4a, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(contact.otherCollider.gameObject, 0);
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio23, 1.5f);
                break;
            }



            else if (contact.otherCollider.gameObject.name == "Bip01 Head" && collision.transform.root.gameObject.name == "MaleZombie4")
            {
                GameObject audio24 = (GameObject)Instantiate(malezombie4b, collision.contacts[0].point, contact.otherCollider.gameObject.transform.rotation);
                Destroy(collision.transform.root.gameObject, 0);
               if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioSource.PlayClipAtPoint(MaleDeath2, transform.position);
                Invoke("enemycountin", 1.5f);
                Destroy(audio24, 1.5f);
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
        enemycount++;
        if (GameObject.FindWithTag("Enemy") == null)
            SimpleGUI.missioncomplete = true;
    }
}
