public class ActiveMission
{
}
