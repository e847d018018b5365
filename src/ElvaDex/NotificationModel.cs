/*
 * One row of a sectioned notification list: either a section heading or a notification, with the
 * other member set to null by whichever constructor built it.
 */
using ClubWebApi;

namespace ElvaDex
{
    public class NotificationModel
    {
        public string Section
        {
            get;
            set;
        }

        public CM_Notifications Notification
        {
            get;
            set;
        }

        public NotificationModel(string section)
        {
            this.Section = section;
            Notification = null;
        }

        public NotificationModel(CM_Notifications notification)
        {
            Section = null;
            this.Notification = notification;
        }
    }
}
