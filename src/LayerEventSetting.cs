/*
 * Holds a layer id; GetLayerID reports every negative value as -1.
 */
using UnityEngine;

[System.Serializable]
public class LayerEventSetting
{
    public int layerID;

    public int GetLayerID()
    {
        if (layerID < 0){
            return -1;
        }
        return layerID;
    }
}
