using UnityEngine;

public class clignote : MonoBehaviour {
    private UISprite m_sprite;
    private bool m_mount;

    void Awake()
    {
        // Null when this GameObject has no UISprite attached.
        m_sprite = GetComponent<UISprite>();
    }

    void Update()
    {
        // The alpha falls to 0 and rises back to 1, turning at each end.
        m_sprite.alpha += m_mount ? Time.deltaTime : -Time.deltaTime;
        if (m_sprite.alpha <= 0f) m_mount = true;
        if (m_sprite.alpha >= 1f) m_mount = false;
    }
}
