/*
 * Runs the persistent player character: horizontal movement, jumping when GroundChecker reports
 * ground, facing and walk animation. Hazards call Die, which blocks input briefly, plays a sound
 * and has CheckpointController respawn the player. Entering or leaving layer 14 toggles
 * BlockedClock and raises the matching clock event. Scene changes swap the animator controller.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    [SerializeField]
    private float _speed = 5f;
    [SerializeField]
    private float _jumpForce = 10f;
    [HideInInspector]
    public bool HasClock = false;
    [SerializeField]
    private LayerMask _groundLayer;
    [SerializeField]
    private RuntimeAnimatorController _oldAnimator;
    [SerializeField]
    private RuntimeAnimatorController _youngAnimator;

    private Rigidbody2D _rb;
    private Animator _spriteAnimator;
    private GroundChecker _groundChecker;
    private bool _blocked = false;

    public static Player Instance { get; private set; }

    public event Action OnClockDisabled;
    public event Action OnClockEnabled;

    [HideInInspector]
    public bool BlockedClock { get; private set; } = false;

    private void Awake()
    {
        // The first Player survives scene loads, and a copy placed in a later scene destroys
        // itself.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        _rb = GetComponent<Rigidbody2D>();
        _spriteAnimator = GetComponentInChildren<Animator>();
        _groundChecker = GetComponentInChildren<GroundChecker>();
        // The handler is removed in OnDestroy, so a destroyed Player gets no more scene-change
        // callbacks.
        SceneChanger.OnSceneChanged += ChangeSprite;
    }

    private void OnDestroy()
    {
        SceneChanger.OnSceneChanged -= ChangeSprite;
    }


    private void Update()
    {
        if (_blocked) return;

        if (_groundChecker.IsGrounded && Input.GetButtonDown("Jump"))
        {
            _rb.AddForce(new Vector2(0f, _jumpForce), ForceMode2D.Impulse);
        }

        float x = Input.GetAxis("Horizontal");

        Vector2 v = _rb.velocity;
        // Only x is overwritten, so gravity and jump impulses keep acting on y. With axis 0.5 and
        // speed 5, the player moves at 2.5 units per second.
        v.x = x * _speed;
        _rb.velocity = v;

        _spriteAnimator.SetBool("isMoving", false);
        if (x != 0)
        {
            _spriteAnimator.SetBool("isMoving", true);

            Vector3 newScale = transform.localScale;
            // Setting the sign of scale x mirrors the sprite while keeping its size.
            newScale.x = x > 0 ? Mathf.Abs(newScale.x) : -Mathf.Abs(newScale.x);
            transform.localScale = newScale;
        }
    }

    private void ChangeSprite(int sceneIndex)
    {
        // Scene index 1 selects _oldAnimator; any other index selects _youngAnimator.
        _spriteAnimator.runtimeAnimatorController = (sceneIndex == 1) ? _oldAnimator : _youngAnimator;
    }

    public void Die()
    {
        // Input is ignored for 0.2 seconds around the respawn.
        StartCoroutine(BlockPlayer(0.2f));
        GetComponent<AudioSource>().Play();
        GetComponent<CheckpointController>().Respawn();
    }

    public IEnumerator BlockPlayer(float seconds)
    {
        _blocked = true;
        yield return new WaitForSeconds(seconds);
        _blocked = false;
    }
    /// <summary>
    /// This overload blocks until UnlockPlayer is called, unlike the timed coroutine version.
    /// </summary>
    public void BlockPlayer()
    {
        _blocked = true;
    }

    public void UnlockPlayer()
    {
        _blocked = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 14)
        {
            BlockedClock = true;
            OnClockDisabled();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 14)
        {
            BlockedClock = false;
            OnClockEnabled();
        }
    }
}
