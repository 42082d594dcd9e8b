/*
 * Holds a list of GameObjects; Start and Update do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
public class cauhoi : MonoBehaviour
{
    public List<GameObject> gameObjectsList;

    private void Start()
    {
    }
    private void Update()
    {
    }
}
