/* Stand-in for COM's class registry (ole32), which these machines lack: only the two calls that
   are made, CoRegisterClassObject by the control stand-in and CoCreateInstance by Mono's
   `new Tvr20Player()`. Built by Stubs.csproj as libole32.so. */
#include <stdint.h>
#include <string.h>

#define REGDB_E_CLASSNOTREG ((int32_t) 0x80040154)
#define MAX_CLASSES 16

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;

typedef struct ClassFactory ClassFactory;
typedef struct
{
    int32_t (*QueryInterface)(void *self, const GUID *iid, void **object);
    uint32_t (*AddRef)(void *self);
    uint32_t (*Release)(void *self);
    int32_t (*CreateInstance)(ClassFactory *self, void *outer, const GUID *iid, void **object);
} ClassFactoryVtbl;
struct ClassFactory { const ClassFactoryVtbl *vtbl; };

static const GUID IID_IClassFactory = { 0x00000001, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

static struct { GUID clsid; ClassFactory *factory; } classes[MAX_CLASSES];
static int class_count;

/* What comes in is the object's IUnknown, whose vtable has no CreateInstance: ask it for
   IClassFactory, which also keeps it alive. */
int32_t CoRegisterClassObject(const GUID *clsid, ClassFactory *unknown, uint32_t context, uint32_t flags, uint32_t *cookie)
{
    ClassFactory *factory;
    int32_t hr;
    if (class_count == MAX_CLASSES)
        return (int32_t) 0x8007000E; /* E_OUTOFMEMORY */
    hr = unknown->vtbl->QueryInterface(unknown, &IID_IClassFactory, (void **) &factory);
    if (hr < 0)
        return hr;
    classes[class_count].clsid = *clsid;
    classes[class_count].factory = factory;
    *cookie = (uint32_t) ++class_count;
    return 0;
}

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **object)
{
    for (int i = 0; i < class_count; i++)
        if (memcmp(&classes[i].clsid, clsid, sizeof(GUID)) == 0)
            return classes[i].factory->vtbl->CreateInstance(classes[i].factory, outer, iid, object);
    *object = NULL;
    return REGDB_E_CLASSNOTREG;
}
