/*
 * Repeatedly spawns arrow prefabs as children of this object. The spawner's right flag sets each
 * arrow's scale mirroring and its direction, and a countdown sets the delay between spawns.
 */
using System;
using UnityEngine;

public class ArrowSpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject arrowPrefab;
    [SerializeField]
    private float minWaitTime = 1f, maxWaitTime = 1f;
    [SerializeField]
    private bool right = true;

    private float currWaitTime;

    private void Start()
    {
        // The first arrow always waits minWaitTime. Later waits come from the Random.Range call in
        // Spawn, which includes both bounds for floats.
        currWaitTime = minWaitTime;
    }

    private void Spawn()
    {
        GameObject go = Instantiate(arrowPrefab, gameObject.transform);

        Vector3 newScale = go.transform.localScale;
        newScale.x = (right ? 1 : -1) * newScale.x;

        go.transform.localScale = newScale;

        Arrow arrow = go.GetComponent<Arrow>();
        if (arrow != null)
        {
            arrow.faceRight = right;
        }

        currWaitTime = UnityEngine.Random.Range(minWaitTime, maxWaitTime);
    }

    private void Update()
    {
        currWaitTime -= Time.deltaTime;

        if (currWaitTime <= 0)
        {
            Spawn();
        }
    }
}
