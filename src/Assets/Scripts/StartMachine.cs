/*
 * Controls a launched vehicle. AddMachineStart pushes it right once, turns on its wheel or hinge
 * motors unless the player state is Rocket, and sets its health by state. After that start,
 * collisions cost health based on relative speed, and Update raises a shared motor speed each
 * frame by tempSpeed times the Pusher bar fill. At zero health, particles play, motors are zeroed
 * and switched off, and outside Auto state the layer changes and joints are disabled. The static
 * instance points at whichever object woke last.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartMachine : MonoBehaviour
{
    private Image barTransform;
    private Rigidbody2D rb;
    public bool over;
    //Bool если происходит взрыв
    private bool overExpl;
    public float health = 300;
    public static StartMachine instance;
    private JointMotor2D jointMotor;
    //Колеса машины
    WheelJoint2D frontW;
    WheelJoint2D backW;
    //Шартиры
    HingeJoint2D frontH;
    HingeJoint2D backH;

    public float tempSpeed = 5;

    //Взрывать
    private ParticleSystem prs;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        rb = GetComponent<Rigidbody2D>();
        // JointMotor2D is a struct, so changes reach a joint only when it is assigned to the
        // joint's motor, as Update does.
        jointMotor.maxMotorTorque = 5000;

    }
    private void Start()
    {
        // Explosion particles are expected on the third child. With fewer children prs stays null
        // and the explosion effect is skipped.
        if (transform.childCount >= 3)
        {
            prs = transform.GetChild(2).GetComponent<ParticleSystem>();
            
        }
    }
    public void AddMachineStart()
    {
        // The over flag makes the start happen once; later calls do nothing.
        if (!over)
        {
            rb.AddForce(Vector2.right * Pusher.instance.tempAutoSpeed);

            // The joint type is detected on child 0, and children 0 and 1 are taken as front and
            // back. Rocket state skips the motors.
            if (ChangePlayer.instance.statePlayer != ChangePlayer.state.Rocket && transform.GetChild(0).GetComponent<WheelJoint2D>() != null)
            {
                frontW = transform.GetChild(0).GetComponent<WheelJoint2D>();
                backW = transform.GetChild(1).GetComponent<WheelJoint2D>();

                frontW.useMotor = true;
                backW.useMotor = true;
            }
            else if (ChangePlayer.instance.statePlayer != ChangePlayer.state.Rocket && transform.GetChild(0).GetComponent<HingeJoint2D>() != null)
            {
                frontH = transform.GetChild(0).GetComponent<HingeJoint2D>();
                backH = transform.GetChild(1).GetComponent<HingeJoint2D>();

                frontH.useMotor = true;
                backH.useMotor = true;
            }
            // Any state other than Auto gets 100 health, and Rocket is then raised to 100000. Auto
            // keeps the field value, 300 by default.
            if (ChangePlayer.instance.statePlayer != ChangePlayer.state.Auto)
            {
                health = 100;
            }
            if (ChangePlayer.instance.statePlayer == ChangePlayer.state.Rocket)
            {
                 health = 100000;
                
                // Rocket adds 200000 times the bar fill on top of the push above. A fill of 0.5
                // adds 100000.
                rb.AddForce(Vector2.right * 200000 * Pusher.instance.barTransform.fillAmount);
            }
            over = true;
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Hits before the start cost nothing. After it, a hit at relative speed 20 takes 10
        // health.
        if (over)
        {
                health -= collision.relativeVelocity.magnitude * 0.5f;
                Debug.Log(health + ":AAAAAAAAAAAAAAAAAAA");
            
        }
    }
    void Update()
    {

        //Слеждение за зоровьем колесной авто
        if (health <= 0)
        {
            // This block runs every frame while health is at or below zero. overExpl keeps the
            // particles from being restarted.
            if (prs != null && !overExpl)
            {
                transform.GetChild(2).GetComponent<ParticleSystem>().Play();

                overExpl = true;
            }
            //!!Исправление залета игрока под колеса авто
            if (ChangePlayer.instance.statePlayer != ChangePlayer.state.Auto)
            {
                // Outside Auto, this object and its first two children move to the Default layer,
                // which changes what they collide with.
                gameObject.layer = LayerMask.NameToLayer("Default");
                if (gameObject.transform.childCount > 0)
                {
                    gameObject.transform.GetChild(0).gameObject.layer = LayerMask.NameToLayer("Default");
                    gameObject.transform.GetChild(1).gameObject.layer = LayerMask.NameToLayer("Default");
                }

                //Отключание Жесткости рычага
                SpringJoint2D[] springJoints = GetComponents<SpringJoint2D>();
                // Disables every SpringJoint2D on this object.
                foreach (SpringJoint2D springJoint in springJoints)
                {
                    springJoint.enabled = false;
                }
            }
            //Если колесо
            if (transform.parent.GetChild(2).GetComponent<WheelJoint2D>() != null)
            {
                //Остановка процесса вращения оси колес
                transform.parent.GetChild(2).GetComponent<WheelJoint2D>().enabled = false;
                //Остановка вращения в колесах
                WheelJoint2D[] wheelJoints = GetComponentsInChildren<WheelJoint2D>();
                // Checks the parent's third child for a wheel joint, disables it, then disables
                // every wheel joint under this object.
                foreach (WheelJoint2D wheelJoint in wheelJoints)
                {
                    wheelJoint.enabled = false;
                }
            }
            //Если шартирные соединения
            if (transform.parent.GetChild(2).GetComponent<HingeJoint2D>() != null)
            {
                //Остановка процесса вращения оси колес
                transform.parent.GetChild(2).GetComponent<HingeJoint2D>().enabled = false;
                //Остановка вращения в колесах
                HingeJoint2D[] hingeJoints = GetComponentsInChildren<HingeJoint2D>();
                // Same as the wheel case, but for hinge joints.
                foreach (HingeJoint2D hingeJoint in hingeJoints)
                {
                    hingeJoint.enabled = false;
                }
            }
        }
        //При старте
        if (over)
        {

            //Если задняя ось катка
            if (backW != null && !overExpl)
            {
                //!!Если компоненты у игрока и состояние не изменилось
                if (jointMotor.motorSpeed <= 5000)
                {
                    // Speed rises each frame until it passes 5000. With tempSpeed 5 and fill 0.4,
                    // it adds 2 per frame, about 2500 frames. In the wheel case only the front
                    // joint receives the new motor.
                    jointMotor.motorSpeed += tempSpeed * Pusher.instance.barTransform.fillAmount;
                    frontW.motor = jointMotor;
                }

            }
            //Если задняя ось шартира
            else if (backH != null && !overExpl)
            {

                //!!Если компоненты у игрока и состояние не изменилось

                if (jointMotor.motorSpeed <= 5000)
                {
                    // In the hinge case, both joints receive the same motor each frame.
                    jointMotor.motorSpeed += tempSpeed * Pusher.instance.barTransform.fillAmount;
                    backH.motor = jointMotor;
                    frontH.motor = jointMotor;
                }

            }
            //!!Если происходит взрыв
            if (overExpl)
            {
                //отключение моторов Колес
                if (transform.GetChild(0).GetComponent<WheelJoint2D>() != null)
                {
                    // Once the explosion flag is set, speed is zeroed and assigned before the
                    // motors are switched off. This repeats every frame after.
                    jointMotor.motorSpeed = 0;
                    frontW.motor = jointMotor;
                    frontW.useMotor = false;
                    backW.useMotor = false;
                }
                else if (transform.GetChild(0).GetComponent<HingeJoint2D>() != null)
                {
                    jointMotor.motorSpeed = 0;
                    frontH.motor = jointMotor;
                    backH.motor = jointMotor;
                    frontH.useMotor = false;
                    backH.useMotor = false;
                }
            }
        }

    }
}
