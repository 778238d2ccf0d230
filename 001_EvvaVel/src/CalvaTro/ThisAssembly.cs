// CalvaTro and EvvaVel read the assembly's details through the library's one ThisAssembly
// (EagleBRAVATIX): the parts that once were separate assemblies are one assembly now.
global using ThisAssembly = EagleBRAVATIX.ThisAssembly;
