/*
 * Holds credits data: each CreditItem carries a label, multi-line content and a link.
 */
using UnityEngine;

public class CreditItem : MonoBehaviour
{
    public string label;
    [TextArea]
    public string content;
    public string link;
}
public class CreditScene : MonoBehaviour {
    public CreditItem[] credits;
}
