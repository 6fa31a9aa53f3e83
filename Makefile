# Build, test and run the hdsdk library and the cyveMex add-in (net48, run under Mono).
NUGET   ?= $(shell dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
XUNIT    = $(NUGET)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
NATIVE   = build/native
BIN      = bin/Debug/net48
DOTNET   = dotnet build -nologo -v q
export iHyperDB = $(CURDIR)/$(NATIVE)

.PHONY: all native build test example run clean

all: build

# The one native historian stand-in and the kernel32 loader stand-in.
$(NATIVE)/libhdKingAPI.so: stubs/hdKingAPI/*.c stubs/hdKingAPI/*.h
	mkdir -p $(NATIVE)/executable_x64 $(NATIVE)/executable_x86
	gcc -shared -fPIC -O2 -Wall -Wl,-soname,libhdKingAPI.so -o $@ stubs/hdKingAPI/*.c -lm
	ln -sf ../libhdKingAPI.so $(NATIVE)/executable_x64/hdKingAPI.dll
	ln -sf ../libhdKingAPI.so $(NATIVE)/executable_x86/hdKingAPI.dll

$(NATIVE)/libkernel32.so: stubs/kernel32/*.c
	mkdir -p $(NATIVE)
	gcc -shared -fPIC -O2 -Wall -o $@ stubs/kernel32/*.c -ldl

native: $(NATIVE)/libhdKingAPI.so $(NATIVE)/libkernel32.so

# Every output folder that loads the stand-ins gets symlinks to the one build of each.
build: native
	$(DOTNET) tests/Tests.csproj
	$(DOTNET) hdsdk/example/example.csproj
	$(DOTNET) stubs/ExcelHost/ExcelHost.csproj
	for d in tests/$(BIN) hdsdk/example/$(BIN) stubs/ExcelHost/$(BIN); do \
	  ln -sf $(CURDIR)/$(NATIVE)/libhdKingAPI.so $$d/libhdKingAPI.so; \
	  ln -sf $(CURDIR)/$(NATIVE)/libkernel32.so $$d/libkernel32.so; \
	done

test: build
	xvfb-run -a mono $(XUNIT) tests/$(BIN)/Tests.dll -noshadow

example: build
	HDKINGAPI_STORE=$(CURDIR)/build/demo.store mono hdsdk/example/$(BIN)/example.exe 127.0.0.1 5678

run: build
	HDKINGAPI_STORE=$(CURDIR)/build/demo.store mono stubs/ExcelHost/$(BIN)/ExcelHost.exe

clean:
	rm -rf build */bin */obj */*/bin */*/obj tests/bin tests/obj
