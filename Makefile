# Build, test and run the hdsdk library and the cyveMex add-in (net48, run under Mono).
NUGET   ?= $(shell dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
XUNIT    = $(NUGET)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
NATIVE   = build/native
BIN      = bin/Debug/net48
DOTNET   = dotnet build -nologo -v q
export iHyperDB = $(CURDIR)/$(NATIVE)

.PHONY: all native build test example clean

all: build

# The one native historian stand-in and the kernel32 loader stand-in.
$(NATIVE)/libhdKingAPI.so: stubs/hdKingAPI/*.c stubs/hdKingAPI/*.h
	mkdir -p $(NATIVE)/executable_x64 $(NATIVE)/executable_x86
	gcc -shared -fPIC -O2 -Wall -Wl,-soname,libhdKingAPI.so -o $@ stubs/hdKingAPI/*.c -lm
	ln -sf ../libhdKingAPI.so $(NATIVE)/executable_x64/hdKingAPI.dll
	ln -sf ../libhdKingAPI.so $(NATIVE)/executable_x86/hdKingAPI.dll

native: $(NATIVE)/libhdKingAPI.so

# Every output folder that loads the stand-ins gets symlinks to the one build of each.
build: native
	$(DOTNET) tests/Tests.csproj
	$(DOTNET) 002_compribetohdsdk/example/example.csproj
	for d in tests/$(BIN) 002_compribetohdsdk/example/$(BIN); do \
	  ln -sf $(CURDIR)/$(NATIVE)/libhdKingAPI.so $$d/libhdKingAPI.so; \
	done

test: build
	xvfb-run -a mono $(XUNIT) tests/$(BIN)/Tests.dll -noshadow

example: build
	HDKINGAPI_STORE=$(CURDIR)/build/demo.store mono 002_compribetohdsdk/example/$(BIN)/example.exe 127.0.0.1 5678

clean:
	rm -rf build */bin */obj */*/bin */*/obj tests/bin tests/obj
