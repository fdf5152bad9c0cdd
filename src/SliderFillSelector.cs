/*
 * An empty component with no fields or behaviour; attaching it only adds this type to an object.
 */
using UnityEngine;

public class SliderFillSelector : MonoBehaviour
{
}
