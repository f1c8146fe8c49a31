/*
 * Schedules and cancels an Android local notification saying a bike's repair is finished; the bike
 * id is also the notification id, so CancelLocal with the same id targets what LocalNotif
 * scheduled.
 */
using UnityEngine;

public class NotifEndRepair : MonoBehaviour {
  


    public NotifEndRepair() {
        

    }
  
    public void LocalNotif(string nameBike, int seconds, int idBike)
    {
        // A stored value of exactly 1 selects the English text; any other value, including an
        // unset key (which PlayerPrefs reads as 0), selects the Russian text.
        if (PlayerPrefs.GetInt("Launguage") == 1)
        {

            AndroidNotificationBuilder builder = new AndroidNotificationBuilder(idBike, "Your " + nameBike + " is repired!", "Go into King Of Dirt and keep playing!", seconds);
            AndroidNotificationManager.Instance.ScheduleLocalNotification(builder);
        }
        else
        {
            AndroidNotificationBuilder builder = new AndroidNotificationBuilder(idBike, "Твой " + nameBike + " отремонтирован!", "Заходи в King Of Dirt и продолжай играть!", seconds);
            AndroidNotificationManager.Instance.ScheduleLocalNotification(builder);
        }
    }


    public void CancelLocal(int idBike)
    {
        AndroidNotificationManager.instance.CancelLocalNotification(idBike, true);
    }

   
}
