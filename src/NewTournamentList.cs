using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The opponents of the tournament ladder, in the order they are met.
/// </summary>
public class NewTournamentList : MonoBehaviour
{
    public List<TornamentSpace> newtournamentModels = new List<TornamentSpace>();
}
