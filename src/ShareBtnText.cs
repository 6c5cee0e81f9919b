/*
 * Exposes inspector-assigned references for a share button layout (a button, a toggle, their two
 * labels, a content object, a reward object and an icon) through read-only properties, so other
 * code can reach them without being able to reassign them. It has no behaviour of its own, and
 * each property is empty unless the matching field was assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareBtnText : MonoBehaviour
{
    [SerializeField]
    Button _shareBtn;
    [SerializeField]
    Toggle _shareToggle;
    [SerializeField]
    Text _btnText;
    [SerializeField]
    Text _toggleText;
    [SerializeField]
    GameObject _content;
    [SerializeField]
    GameObject _reward;
    [SerializeField]
    Image _icon;

    public Button shareBtn
    {
        get
        {
            return _shareBtn;
        }
    }

    public Toggle toggle
    {
        get
        {
            return _shareToggle;
        }
    }

    public Text btnText
    {
        get
        {
            return _btnText;
        }
    }

    public Text toggleText
    {
        get
        {
            return _toggleText;
        }
    }

    public GameObject content
    {
        get
        {
            return _content;
        }
    }

    public GameObject reward
    {
        get
        {
            return _reward;
        }
    }

    public Image icon
    {
        get
        {
            return _icon;
        }
    }
}
