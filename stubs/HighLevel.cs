/*
 * Stand-in for the handheld runtime's high-level libraries that the game only names in using
 * lines: nothing in them is called.
 */
namespace Sce.PlayStation.HighLevel.UI { }
namespace Sce.PlayStation.HighLevel.GameEngine2D { }
namespace Sce.PlayStation.HighLevel.GameEngine2D.Base { }
