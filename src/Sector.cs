/*
 * Sets up one track sector when it spawns: it turns the sector to a random right angle, tells its
 * edge triggers their new directions, and may place pickups on its spawn points. Crystal odds grow
 * with the run distance. The sector hides itself once the player is far away.
 */
using UnityEngine;

public class Sector : MonoBehaviour {

    public bool cristalProcentBonus;
    public bool rotate = true;
    public Trigger left;
    public Trigger right;
    public Trigger up;
    public Trigger down;
    public Transform[] point;
    public bool isStartBlock;
    /// <summary>
    /// Sectors are deactivated, not destroyed, once they are more than this many units from the
    /// player.
    /// </summary>
    const float distanceForDestroy = 150;
    float spawnY = 0.4f;

    int cristalProcent = 40;


    // Start is called before the first frame update
    void Start() {
        if (!isStartBlock) {
            if (rotate) {
                // n picks 0, 90, 180 or 270 degrees; each case relabels the four triggers so their
                // flags match the world direction they now face.
                int n = Random.Range(0, 4);
                if (n == 0) {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    left.isLeft = true;
                    right.isRight = true;
                    up.isUp = true;
                    down.isDown = true;
                }
                if (n == 1) {
                    transform.eulerAngles = new Vector3(0, 90, 0);
                    left.isUp = true;
                    right.isDown = true;
                    up.isRight = true;
                    down.isLeft = true;
                }
                if (n == 2) {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                    left.isRight = true;
                    right.isLeft = true;
                    up.isDown = true;
                    down.isUp = true;
                }
                if (n == 3) {
                    transform.eulerAngles = new Vector3(0, 270, 0);
                    left.isDown = true;
                    right.isUp = true;
                    up.isLeft = true;
                    down.isRight = true;
                }
            }

            if (point.Length > 0) {
                int roll1 = Random.Range(0, 100);
                int procent1 = CristalProcent();
                int roll2 = Random.Range(0, 100);
                int procent2 = CristalProcent();
                // n and n2 choose two spawn points; n2 is re-rolled until it differs from n unless
                // there is only one point.
                int n = Random.Range(0, point.Length);
                int n2;
                do {
                    n2 = Random.Range(0, point.Length);
                } while (n2 == n && point.Length > 1) ;
                if(cristalProcentBonus) {
                    // Bonus sectors give the first roll a 90% crystal chance whatever the
                    // distance.
                    procent1 = 90;
                    Debug.Log("Here cristal bonus!" + this.transform.position);
                }
                
                // The first roll r, from 0 to 99, gives a crystal when r is below the
                // distance-based percent, a destroy boost for 90–93, a zone boost for 94, a speed
                // boost for 95–96 and a light boost for 97–99. At distance 150 (20%), r 10 gives a
                // crystal, r 50 gives nothing and r 92 gives a destroy boost.
                if (roll1 >= 0 && roll1 < procent1) {
                    GameObject item = Instantiate(Resources.Load<GameObject>("Cristal"));
                    item.transform.position = new Vector3(point[n].position.x, spawnY, point[n].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
                if (roll1 >= 90 && roll1 < 94) {

                    GameObject item = Instantiate(Resources.Load<GameObject>("destroyBust"));
                    item.transform.position = new Vector3(point[n].position.x, spawnY, point[n].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
                if (roll1 >= 94 && roll1 < 95) {

                    GameObject item = Instantiate(Resources.Load<GameObject>("zoneBust"));
                    item.transform.position = new Vector3(point[n].position.x, spawnY, point[n].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
                if (roll1 >= 95 && roll1 < 97) {

                    GameObject item = Instantiate(Resources.Load<GameObject>("speedBust"));
                    item.transform.position = new Vector3(point[n].position.x, spawnY, point[n].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
                if (roll1 >= 97 && roll1 <= 100) {

                    GameObject item = Instantiate(Resources.Load<GameObject>("lightBust"));
                    item.transform.position = new Vector3(point[n].position.x, spawnY, point[n].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }



                // The second roll at point n2 gives crystals and boosts only while doubleFarm is
                // on.
                if (roll2 >= 0 && roll2 < procent2 && Global.instance.doubleFarm == true) {
                    GameObject item = Instantiate(Resources.Load<GameObject>("Cristal"));
                    item.transform.position = new Vector3(point[n2].position.x, spawnY, point[n2].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }

                if (roll2 >= 90 && roll2 < 92 && Global.instance.doubleFarm == true) {
                    GameObject item = Instantiate(Resources.Load<GameObject>("destroyBust"));
                    item.transform.position = new Vector3(point[n2].position.x, spawnY, point[n2].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
                if (roll2 >= 92 && roll2 < 94 && Global.instance.doubleFarm == true) {

                    GameObject item = Instantiate(Resources.Load<GameObject>("speedBust"));
                    item.transform.position = new Vector3(point[n2].position.x, spawnY, point[n2].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
                // The unique color pickup ignores doubleFarm and needs roll2 of exactly 95 and a
                // distance above a fresh random threshold between 500 and 800.
                if (roll2 == 95 && Controller.instance.GetDistance() > Random.Range(500f, 800f)) {
                    GameObject item = Instantiate(Resources.Load<GameObject>("uniqueColor"));
                    item.transform.position = new Vector3(point[n2].position.x, spawnY, point[n2].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
                if (roll2 >= 96 && roll2 <= 98 && Global.instance.doubleFarm == true) {
                    GameObject item = Instantiate(Resources.Load<GameObject>("lightBust"));
                    item.transform.position = new Vector3(point[n2].position.x, spawnY, point[n2].position.z);
                    item.transform.SetParent(Global.instance.objects.transform);
                }
            }
            
        }
    }
    private void Update() {
        // The distance check runs only while Zone.instance.isActive is true.
        if (Zone.instance.isActive) {
            float dist = Vector3.Distance(transform.position, Controller.instance.Position);
            if (dist > distanceForDestroy) {
                Debug.Log("SectorDestroied");
                gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Maps run distance to a crystal spawn percent by bands: under 50 gives 80, 50–99 gives 30,
    /// 100–199 gives 20, and from there it rises to 90 at 30000 or more; for example, 450 gives 40.
    /// </summary>
    int CristalProcent() {
        int distance = Controller.instance.GetDistance();
        if (distance < 50) {
            if (Global.instance.doubleFarm) {
                return 80;
            } else {
                return 80;
            }
        }
        if (distance >= 50 && distance < 100) {
            return 30;
        }
        if (distance >= 100 && distance < 200) {
            return 20;
        }
        if (distance >= 200 && distance < 400) {
            return 30;
        }
        if (distance >= 400 && distance < 800) {
            return 40;
        }
        if (distance >= 800 && distance < 1200) {
            return 50;
        }
        if (distance >= 1200 && distance < 2000) {
            return 60;
        }
        if (distance >= 2000 && distance < 6000) {
            return 65;
        }
        if (distance >= 6000 && distance < 10000) {
            return 70;
        }
        if (distance >= 10000 && distance < 15000) {
            return 70;
        }
        if (distance >= 15000 && distance < 30000) {
            return 80;
        }
        if (distance >= 30000) {
            return 90;
        }
        return 20;
    }
}
