/*
 * Holds a video zone's id and its type; the constructor sets both together.
 */
using UnityEngine;

public class ADCVideoZone
{
    public string zoneId = string.Empty;
    public ADCVideoZoneType zoneType;


    public ADCVideoZone (string newZoneId, ADCVideoZoneType newVideoZoneType)
    {
        zoneId = newZoneId;
        zoneType = newVideoZoneType;
    }
}
