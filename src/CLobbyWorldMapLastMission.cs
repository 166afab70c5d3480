/*
 * Uses the world-map view base unchanged and adds no members.
 */
using UnityEngine;


public class CLobbyWorldMapLastMission : CLobbyWorldMapViewBase
{
}
