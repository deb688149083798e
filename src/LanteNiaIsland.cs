// The namespace that PedestalJewelScript, PedestalSkullScript and PlayerFireRingShotScript import
// with `using LanteNiaIsland;`. Nothing in the game is taken from it any more, so it is empty.
namespace LanteNiaIsland
{
}
