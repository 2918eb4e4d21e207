using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so skin IDs show up in the inspector.
/// </summary>
[System.Serializable]
public class RandomRewarCustomSkins
{
    public int skinID;
}

public class RandomRewardSpawnManagerScene : MonoBehaviour
{
    public List<CustomSkinInfo> customSkinModels = new List<CustomSkinInfo>();

    // Start is called before the first frame update
    void Start()
    {
        
    }


    
}
