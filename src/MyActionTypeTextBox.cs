/*
 * Edit box for its own element of ConfigTool.xml; it reads and writes its text as MyTextBox does.
 */
namespace TRConfigTool
{
    class MyActionTypeTextBox : MyTextBox
    {
    }
}
