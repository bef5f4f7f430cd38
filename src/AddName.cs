/*
 * Sets the animal mesh's material at Start, using the current level's arguments string parsed as
 * an index into PlayerMaterials.
 */
using UnityEngine;

public class AddName : MonoBehaviour {
    
    public SkinnedMeshRenderer Animal;
    public Material[] PlayerMaterials;
    
    // Use this for initialization
    void Start () {

        Animal.material = PlayerMaterials[int.Parse(MadLevelManager.MadLevel.arguments)];

    }

    void Update () {
    }
}
