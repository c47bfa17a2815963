/* Stand-in for the two kernel32 console calls that Form1.InitConsole makes, for Mono on a
 * machine that is not Windows (App.config maps kernel32.dll to this libkernel32.so).
 * The terminal that started the program is its console, and the standard handles are Mono's own,
 * got from System.IO.MonoIO through the embedding API that the running mono exports. */

extern void *mono_get_corlib(void);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
extern void *mono_object_unbox(void *obj);

int AllocConsole(void)
{
    return 1;
}

/* STD_INPUT_HANDLE -10, STD_OUTPUT_HANDLE -11, STD_ERROR_HANDLE -12 */
void *GetStdHandle(int nStdHandle)
{
    static const char *getters[] = { "get_ConsoleError", "get_ConsoleOutput", "get_ConsoleInput" };
    void *monoIO = mono_class_from_name(mono_get_corlib(), "System.IO", "MonoIO");
    void *getter = mono_class_get_method_from_name(monoIO, getters[nStdHandle + 12], 0);
    return *(void **)mono_object_unbox(mono_runtime_invoke(getter, 0, 0, 0));
}
