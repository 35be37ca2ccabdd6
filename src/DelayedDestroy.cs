/*
 * Destroys its own GameObject after a delay in seconds, using Invoke.
 */
using UnityEngine;

// 延迟销毁
public class DelayedDestroy : MonoBehaviour
{
    public void DestroyAfter(float delay)
    {
        Invoke("_DoDestroy", delay);
    }
	
    private void _DoDestroy()
    {
        Destroy(gameObject);
    }
}
