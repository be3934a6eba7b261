/*
 * Slices animTex into 4 columns by 2 rows at 0.1 s per frame. The button shows the current frame,
 * clicking it plays from the start, and pressing S stops.
 */
using UnityEngine;

public class TextureAnimatorTest : MonoBehaviour {

    public Texture2D animTex;

    private TextureAnimator animator;

    void Awake()
    {
        animator = TextureAnimator.getTextureAnimator(animTex, 4, 2);
        animator.TimeScale = 0.1f;
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 60, 60), animator.texture))
        {
            animator.Play();
        }

        if (Input.GetKeyDown("s"))
        {
            animator.Stop();
        }
    }

}
