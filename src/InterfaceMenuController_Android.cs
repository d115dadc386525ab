// The menu of the Android interface: the same menu as the PC one.
public class InterfaceMenuController_Android : InterfaceMenuController {
}
