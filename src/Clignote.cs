using UnityEngine;

public class clignote : MonoBehaviour {
    private UISprite m_sprite;
    private bool m_mount;
    public clignote()
    {
    }

    void Awake()
    {
        // Null when this GameObject has no UISprite attached.
        m_sprite = GetComponent<UISprite>();
    }

    void Update()
    {
        
    }
}
