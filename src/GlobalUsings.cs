// IManager.X is written with only `using CommonLib;` in several files: IManager names the namespace CommonLib.IManager.
global using IManager = CommonLib.IManager;
