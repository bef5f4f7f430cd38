using UnityEngine;

public class AddName : MonoBehaviour {
    
    public SkinnedMeshRenderer Animal;
    public Material[] PlayerMaterials;
    
    // Use this for initialization
    void Start () {

        // The level argument must be an integer inside PlayerMaterials' range, or this throws.
        int int_temp = int.Parse(MadLevelManager.MadLevel.arguments);
        Animal.material = PlayerMaterials[int_temp];

    }

    void Update () {
    }
}
