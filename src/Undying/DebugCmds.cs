/*
 * Registers a fixed set of console commands under the "Debug_1" command group, each forwarding its
 * parsed arguments to a static game service. Commands cover scene travel, flag toggling, passing
 * game time, switching language, granting items and adding experience. Each handler writes a
 * status text to handler.output and returns 1, or -1 in the pass time commands when the argument
 * count is wrong.
 */
using UnityEngine;
using Undying;
using SF;
using Undying.Item;
using Undying.GameCharacter;
using System.Text;
using Undying.Service;

namespace Undying
{
    public class DebugCmds : MonoBehaviour
    {

        public static bool _smartChildFlag = false;
        /// <summary>
        /// Holds the registered command set; once it is non-null, RegisterCmds returns early, so
        /// repeated calls register nothing further.
        /// </summary>
        static SDebugConsoleCmds _cmds = null;

        public static void RegisterCmds()
        {
            if (_cmds != null)
            {
                return;
            }

            _cmds = SDebugConsoleCmds.Create("Debug_1", true);
            //@ Cmds.
            _cmds.AddCmd("change scene", (SDebugConsoleHandler handler) => {
                string sceneName = handler.GetArg(0);
                // The first argument is the target scene; the call passes an empty string and 0f
                // as its other arguments.
                LoadingScreenService.EnterLoadingLocationTravel(string.Empty, sceneName, 0f);
                handler.output = "切换场景";
                return 1;
            });

            _cmds.AddCmd("gun line", (SDebugConsoleHandler handler) => {
                // Flips the "GunLineVisible" debug flag on each call rather than setting it to a
                // given state.
                SDebugFlags.Instance.ToggleFlag("GunLineVisible", false);
                handler.output = "枪线控制";
                return 1;
            });

            _cmds.AddCmd("pass time 1", (SDebugConsoleHandler handler) => {
                uint value = 0;
                // Exactly one argument is required; any other count logs an error and returns -1
                // without passing time.
                if (handler.GetArgCount() == 1)
                {
                    value = (uint)handler.GetInt(0);
                }
                else
                {
                    global::SLog.Error("DebugCmd", "错误的参数数量 " + handler.GetArgCount());
                    return -1;
                }

                TimeService.PassTime_Hour(value);
                handler.output = "已经过 " + value + "小时";
                return 1;
            });

            // Same handling as "pass time 1", registered under a second command name.
            _cmds.AddCmd("pass time 2", (SDebugConsoleHandler handler) => {
                uint value = 0;
                if (handler.GetArgCount() == 1)
                {
                    value = (uint)handler.GetInt(0);
                }
                else
                {
                    global::SLog.Error("DebugCmd", "错误的参数数量 " + handler.GetArgCount());
                    return -1;
                }

                TimeService.PassTime_Hour(value);
                handler.output = "已经过 " + value + "小时";
                return 1;
            });

            _cmds.AddCmd("language", (SDebugConsoleHandler handle) => {
                // Only the two listed languages are handled; any other number falls to default,
                // leaves output unset and still returns 1.
                switch (handle.GetInt(0))
                {
                    case (int)GameLanguage.SimplifiedChinese:
                        LanguageService.ChangeLanguage(GameLanguage.SimplifiedChinese);
                        handle.output = "切换语言为" + GameLanguage.SimplifiedChinese.ToString();
                        break;
                    case (int)GameLanguage.English:
                        LanguageService.ChangeLanguage(GameLanguage.English);
                        handle.output = "切换语言为" + GameLanguage.English.ToString();
                        break;
                    default:
                        break;
                }

                return 1;
            });

            _cmds.AddCmd("add item", (SDebugConsoleHandler handle) => {
                string id = handle.GetArg(0);
                // Argument 0 is the item id and argument 1 the count; the result of
                // TryReceiveTeamItem is not checked, so the command returns 1 either way and sets
                // no output.
                int count = handle.GetInt(1);
                var item = ItemService.CreateItemInfo(id, count);
                InventoryService.TryReceiveTeamItem(item);
                return 1;
            });

            _cmds.AddCmd("add exp", (SDebugConsoleHandler handle) => {
                // The same amount goes to each of the three abilities, so "add exp 50" adds 50 to
                // progression, scavenging and stalking.
                int exp = handle.GetInt(0);
                CodyService.ChangeCodyExp(BasicAbilityType.PROGRESSION, exp);
                CodyService.ChangeCodyExp(BasicAbilityType.SCAVENGING, exp);
                CodyService.ChangeCodyExp(BasicAbilityType.STALKING, exp);
                return 1;
            });
        }

        public static StringBuilder ExpStringBuilder = new StringBuilder();
        public static StringBuilder ApStringBuilder = new StringBuilder();
        public static bool TriggerAddExp = false;
    }
}
