/*
 * Holds an ordered sprite list, matched to renderers by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class HomeSpriteBundle : MonoBehaviour
{
    public List<Sprite> HomeObjects = new List<Sprite>();
}
