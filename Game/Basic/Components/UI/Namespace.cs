// The namespace of the game's UI components; FacebookBind imports it but uses none of them here.
namespace Basic.Components.UI
{
}
