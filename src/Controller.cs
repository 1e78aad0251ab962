/*
 * Moves the player character and tracks how far it has travelled. FixedUpdate drives the
 * CharacterController from the joystick while canMove is set, and applies gravity either way.
 * Update breaks a wall just ahead while BustsController still has destroys left. Distances are
 * measured to the world origin, and GetMaxDistance keeps the largest one seen, which Global.Update
 * reads each frame for the score. DieByWall plays the death effect and opens the die window, and
 * Restart puts the player back for a new run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Манаждер игрока, в котором расположены все его параметры, взаимодействие с остальными объектами и вся необходимая информация
/// </summary>
public class Controller : MonoBehaviour
{
    public static Controller instance;

    [Header("PlayerParametres")]
    public float speed = 6.0F;
    public float minSpeed = 1.0F;
    public float standartSpeed;
    public float bustedSpeed;
    /// <summary>
    /// Subtracted from the vertical velocity once per second of physics time, so after 50 fixed
    /// steps of 0.02 s in the air the fall speed reaches 1.
    /// </summary>
    private float gravity = 1f;

    [Header("Light")]
    public float defaultLightIntensity = 2f;
    public float bustedLightIntensity = 4f;
    public Light light;

    private CharacterController controller;
    /// <summary>
    /// Velocity carried between physics steps. Its horizontal part changes only while grounded, and
    /// Update also casts along it to find walls.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;
    public Vector3 startPosition;
    public GameObject wall;

    [Header("Cristals")]
    public AudioSource pickUpAudio;
    public Joystick joystick;
    public ParticleSystem dieEffect;

    /// <summary>
    /// Gates joystick input. When it is false the player still falls, but stops moving once
    /// grounded.
    /// </summary>
    public bool canMove;
    Vector2 touchPos;
    float moveX;
    float moveY;

    private int maxDistance;
    private BustsController bustController;
    public string dieMessage;

    public int destroyedWalls;

    void Awake(){
        instance = this;
    }
    void Start()
    {
        controller = GetComponent<CharacterController>();
        // Global.Awake sets SCRIPTS, and Awake calls run before the Start calls of scene objects.
        bustController = Global.instance.SCRIPTS.GetComponent<BustsController>();
        maxDistance = 0;
        startPosition = this.transform.position;
    }

    /// <summary>
    /// Расстояние от игрока до стартовой позиции(0,0)
    /// </summary>
    /// <returns>Целое число с округлением вниз</returns>
    public int GetDistance() {
        // Measured to the world origin rather than to startPosition, and truncated: a distance of
        // 99.9 gives 99.
        return (int)Vector3.Distance(this.transform.position, new Vector3(0,0,0));
    }

    /// <summary>
    /// Смерть, если врезался в стену
    /// </summary>
    public void DieByWall() {
        MissionManager.instance.CheckTask(new TaskType(TaskType._type.dieWall), 1);
        // The coroutine body comes from the static instance and also reports a dieZone task, so a
        // wall death reports both task types.
        StartCoroutine(instance.DieEffect());
        Menu.instance.OpenDieWindow();
    }

    /// <summary>
    /// Вычисляет процент выпадения кристалла за прохождение определённого растояния
    /// </summary>
    /// <returns>Процент в целом числе</returns>
    int CristalProcent() {
        // Maps distance bands to a drop chance: 150 gives 20, and both 4500 and 5500 give 70.
        int distance = GetDistance();

        if (distance < 100) {
            return 10;
        } else if (distance >= 100 && distance < 200) {
            return 20;
        }else if (distance >= 200 && distance < 400) {
            return 30;
        }
        else if (distance >= 400 && distance < 800) {
            return 40;
        }
        else if (distance >= 800 && distance < 1200) {
            return 50;
        }
        else if (distance >= 1200 && distance < 2000) {
            return 60;
        }
        else if (distance >= 2000 && distance < 4000) {
            return 65;
        }
        else if (distance >= 4000 && distance < 5000) {
            return 70;
        }
        else if (distance >= 5000 && distance < 6000) {
            return 70;
        }
        else if (distance >= 6000 && distance < 7000) {
            return 80;
        } else if (distance >= 7000) {
            return 90;
        } return 20;
    }

    void FixedUpdate()
    {
        // A player that sinks below the floor is lifted back to y = 3, with x and z kept.
        if (this.transform.position.y < -0.1f ) {
            this.transform.position = new Vector3(this.transform.position.x, 3, this.transform.position.z);
        }
        if(canMove){
            if (controller.isGrounded)
            {
		        // Joystick axes are read only on the ground, so in the air the last horizontal
		        // velocity carries on.
		        moveDirection = new Vector3(joystick.Horizontal(), 0, joystick.Vertical());
                moveDirection = transform.TransformDirection(moveDirection);
                moveDirection *= speed; 
            }
            // Gravity accumulates while airborne. Landing reassigns moveDirection and zeroes y,
            // and the small downward step each frame keeps the controller grounded.
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        } else {
          if (controller.isGrounded)
            {
		        // Zero stays zero after the transform and the scaling, so this branch only halts
		        // horizontal motion once grounded.
		        moveDirection = new Vector3(0, 0, 0);
                moveDirection = transform.TransformDirection(moveDirection);
                moveDirection *= speed; 
            }
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime); 
        }
    }

    void Update() {
        RaycastHit hit;
        // Casts 0.9 units along the current velocity, and only while destroy charges remain.
        if(bustController.destroys>0 && Physics.Raycast(this.transform.position, moveDirection,out hit, 0.9f))
                {
                    if(hit.collider.tag == "Wall")
                    {
                        // The wall is deactivated rather than destroyed, then counted and replaced
                        // by a DestroyEffect loaded from Resources; one charge is spent.
                        hit.collider.gameObject.SetActive(false);
                        destroyedWalls += 1;

                        GameObject destroyEffect = Instantiate(Resources.Load<GameObject>("DestroyEffect"));
                        destroyEffect.transform.position = hit.collider.transform.position;
                        
                        bustController.UseDestroyBust();
                    }
                }
    }

    /// <summary>
    /// Максимальная дистанция игрока
    /// </summary>
    /// <returns>Целое число в округлением вниз</returns>
    public int GetMaxDistance() {
        // Uses the same measure as GetDistance. The stored maximum only grows until Restart zeroes
        // it.
        int distance = (int)Vector3.Distance(this.transform.position, new Vector3(0, 0, 0));
        if(distance > maxDistance) {
            maxDistance = distance;
        }
        return maxDistance;
    }

    /// <summary>
    /// Сбрасывает игрока при перезагрузке уровня
    /// </summary>
    public void Restart() {
        this.transform.position = startPosition;
        maxDistance = 0;
        // canMove is left false, so the player stays still until other code enables it.
        canMove = false;
        light.intensity = defaultLightIntensity;
        speed = standartSpeed;
        dieMessage = string.Empty;
    }
    public void SetLightIntensity() {
        // Toggles between the two intensities. The exact comparison holds because this class
        // assigns only these two values; any other intensity is left unchanged.
        if(light.intensity == defaultLightIntensity) {
            light.intensity = bustedLightIntensity;
            return;
        }
        if (light.intensity == bustedLightIntensity) {
            light.intensity = defaultLightIntensity;
            return;
        }
    }
    /// <summary>
    /// При подборе кристалла проигрывает специальный звук
    /// </summary>
    public void PlayPickUpAudio() {
        pickUpAudio.Play();
    }

    /// <summary>
    /// Позиция игрока на сцене
    /// </summary>
    public Vector3 Position {
        get { return this.transform.position; }
    }

    /// <summary>
    /// Вызывает симуляцию эффекта смерти
    /// </summary>
    public IEnumerator DieEffect()
    {
        // Moves the shared effect to the player, plays it for one second and reports a dieZone
        // task before waiting.
        dieEffect.transform.position = this.transform.position;
        dieEffect.Play();
        MissionManager.instance.CheckTask(new TaskType(TaskType._type.dieZone), 1);
        yield return new WaitForSeconds(1f);
        dieEffect.Stop();
    }
}
