/*
 * What every input that UIFactory lists in listControls_ offers: its value as text, read and
 * written the same way whatever the control.
 */
namespace TRConfigTool
{
    interface IMyControl
    {
        // 値の取得
        string GetData();
        // 値の設定
        void SetData(string text);
    }
}
