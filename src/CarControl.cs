/*
 * Drives the player car. OnGUI turns held touch arrows into a throttle value, and FixedUpdate
 * turns that value (or the keyboard axes) into torque on all four wheels and steering on the front
 * pair. Update spins the wheel meshes, computes a rounded speed that FixedUpdate's throttle rule
 * reads, and clamps the car between two x limits.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {

	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;

	public Transform wheelFLTrans;
	public Transform wheelFRTrans;
	public Transform wheelRLTrans;
	public Transform wheelRRTrans;

	public float enginePower = 1000.0f;

	//Touch Controls
	public GUIStyle btnArrowUp;
	public GUIStyle btnArrowDown;
	/// <summary>
	/// Set to 1 while the up button is held, -1 while down is held, and 0 otherwise. It is written
	/// only in OnGUI and read in FixedUpdate.
	/// </summary>
	private float vertical;

	//Speed
	private float currentSpeed;

	//Road egde limits
	public float leftRoadEdge = 49.5f;
	public float rightRoadEdge = 70.5f;


	// Use this for initialization
	void Start () {
	
	}

	void OnGUI(){

		Color tempColor = GUI.color;

		GUI.color = new Color(tempColor.r, GUI.color.g, GUI.color.b, 0.6f);

		if (GameInfo.EnableTouchInput) {
			
			// RepeatButton returns true on every GUI pass while it is pressed. The down check runs
			// afterwards, so holding both buttons yields -1.
			if(GUI.RepeatButton(ScaledRect.Get(640, 160, 160, 160), string.Empty, btnArrowUp)){
				vertical = 1.0f;

				if(!GetComponent<AudioSource>().isPlaying){
					GetComponent<AudioSource>().Play();
				}
			}else{
				vertical = 0.0f;

				GetComponent<AudioSource>().Pause();
			} 

			if(GUI.RepeatButton(ScaledRect.Get(640, 320, 160, 160), string.Empty, btnArrowDown)){
				vertical = -1.0f;
			}



		}
		
		GUI.color = new Color(tempColor.r, GUI.color.g, GUI.color.b, 1);
	}
	
	// Update is called once per frame
	void Update () {
		
		//WHeelSpin
		if (GameInfo.selectedCar != GameInfo.CAR.BLUEDEVIL) {
			// Degrees turned this frame equal rpm/60*360*deltaTime. For example, 600 rpm at 0.02 s
			// turns the mesh 72 degrees. BLUEDEVIL's meshes are not spun.
			wheelFLTrans.Rotate (wheelFL.rpm/60*360*Time.deltaTime, 0, 0);
			wheelFRTrans.Rotate (wheelFR.rpm/60*360*Time.deltaTime, 0, 0);
			wheelRLTrans.Rotate (wheelRL.rpm/60*360*Time.deltaTime, 0, 0);
			wheelRRTrans.Rotate (wheelRR.rpm/60*360*Time.deltaTime, 0, 0);
		}
		
		// Speed comes from the rear-left wheel only. For example, radius 0.4 and rpm 500 give
		// 6*0.4*500*60/1000 = 72. For BLUEDEVIL the figure is then divided by 5 and rounded again.
		currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
		
		currentSpeed = Mathf.Round (currentSpeed);

		if (GameInfo.selectedCar == GameInfo.CAR.BLUEDEVIL) {
			currentSpeed /= 5.0f;
			currentSpeed = Mathf.Round(currentSpeed);		
		}
		
		
		// Clamps x to the range [leftRoadEdge, rightRoadEdge] and zeroes the rotation's y
		// component whenever the car crosses either edge.
		if(transform.position.x > rightRoadEdge){
			
			transform.position = new Vector3(rightRoadEdge, transform.position.y, transform.position.z);
			transform.rotation = new Quaternion(transform.rotation.x,0,transform.rotation.z,transform.rotation.w);
		}

		if(transform.position.x<leftRoadEdge){
			
			transform.position = new Vector3(leftRoadEdge, transform.position.y, transform.position.z);
			transform.rotation = new Quaternion(transform.rotation.x,0,transform.rotation.z,transform.rotation.w);
		}



		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("carselect");
				
		}

	}

	void FixedUpdate(){

		float motorTorque = 0.0f;

		if (GameInfo.EnableTouchInput) {

			// Below speed 30 with no forward input, reverse included, a constant torque of 500
			// keeps the car rolling forward. Negative torque applies only at speed 30 or more.
			if(vertical<=0 && currentSpeed<30){
				wheelFL.motorTorque = 500;
				wheelFR.motorTorque = 500;
				wheelRL.motorTorque = 500;
				wheelRR.motorTorque = 500;
			}else{
				motorTorque = vertical*enginePower;
				
				wheelFL.motorTorque = motorTorque;
				wheelFR.motorTorque = motorTorque;
				wheelRL.motorTorque = motorTorque;
				wheelRR.motorTorque = motorTorque;
			}

		}


		if (!GameInfo.EnableTouchInput) {

			if(Input.GetAxis("Vertical") <= 0 && currentSpeed<30){
				wheelFL.motorTorque = 500;
				wheelFR.motorTorque = 500;
				wheelRL.motorTorque = 500;
				wheelRR.motorTorque = 500;
			}else{
				motorTorque = Input.GetAxis("Vertical")*enginePower;
				
				wheelFL.motorTorque = motorTorque;
				wheelFR.motorTorque = motorTorque;
				wheelRL.motorTorque = motorTorque;
				wheelRR.motorTorque = motorTorque;
			}
		
			if (Input.GetKey (KeyCode.UpArrow)) {
				if(!GetComponent<AudioSource>().isPlaying){
					GetComponent<AudioSource>().Play();
				}
			} else {
				GetComponent<AudioSource>().Pause();
			}
		}


		// Keyboard steering is 60*axis*0.5, so at most 30 degrees. Touch steering is 60 times the
		// device's x tilt; for example, a tilt of 0.5 gives 30 degrees.
		float steerAngle = 60.0f;

		if (!GameInfo.EnableTouchInput) {
			steerAngle *= Input.GetAxis("Horizontal") * 0.5f;
			
		}

		if (GameInfo.EnableTouchInput) {
			steerAngle *= Input.acceleration.x;

		}



		wheelFL.steerAngle = steerAngle;
		wheelFR.steerAngle = steerAngle;
	}
}
